/// <summary>
/// The eight playable animals, in the same order as the scene's animal table.
/// </summary>
public enum AnimalTypes { Lion, Wolf, Stag, Bear, Crocodile, TRex, Rabbit, Gorilla }
