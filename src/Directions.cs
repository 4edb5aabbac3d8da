/// <summary>
/// Same members as Direction but a distinct type, so converting needs a cast.
/// </summary>
public enum Directions {
    horiz, verti
}
