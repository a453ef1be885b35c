/// <summary>
/// A yes-or-no flag as an enum: No is 0, Yes 1.
/// </summary>
public enum DisplayedRatingRequest { No, Yes }
