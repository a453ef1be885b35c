/// <summary>
/// Two levels as an enum: City is 0, Mountains 1.
/// </summary>
public enum Level { City, Mountains }
