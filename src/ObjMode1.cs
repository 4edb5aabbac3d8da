/// <summary>
/// Parallels ObjMode with different names; Fadeing is zero and therefore the default.
/// </summary>
public enum ObjMode1 {
    Fadeing, DirectionMoveing
}
