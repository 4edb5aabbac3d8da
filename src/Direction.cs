/// <summary>
/// Two orientation values, horiz and verti, backed by integers zero and one.
/// </summary>
public enum Direction {
    horiz, verti
}
