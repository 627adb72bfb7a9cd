/// <summary>
/// Two weapon kinds; WeaponManager keys its reload and last-shot timing on them.
/// </summary>
public enum Gun {TURREL, ARROW};
