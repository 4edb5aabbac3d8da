/// <summary>
/// Two object modes; an unassigned ObjMode field defaults to Fadeit, value zero.
/// </summary>
public enum ObjMode {
    Fadeit, DirectionMove
}
