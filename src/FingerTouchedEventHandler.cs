/// <summary>
/// Parameterless callback signature with no return value, used for finger-touch notifications.
/// </summary>
public delegate void FingerTouchedEventHandler ();
