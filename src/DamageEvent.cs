/// <summary>
/// Callback signature passing the damage dealt and the hit points left afterwards.
/// </summary>
public delegate void DamageEvent (float damage, float hpLeft);
