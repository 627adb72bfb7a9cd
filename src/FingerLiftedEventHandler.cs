/// <summary>
/// Parameterless callback signature with no return value, used for finger-lift notifications.
/// </summary>
public delegate void FingerLiftedEventHandler ();
