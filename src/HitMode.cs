/// <summary>
/// Two hit modes; an unassigned HitMode field defaults to ball, value zero.
/// </summary>
public enum HitMode {
  ball, human
}
