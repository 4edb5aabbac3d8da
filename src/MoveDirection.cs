/// <summary>
/// Same horiz and verti members as Direction, yet a separate, non-interchangeable type.
/// </summary>
public enum MoveDirection {
    horiz, verti
}
