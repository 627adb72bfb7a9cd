/// <summary>
/// Lets callers apply a float damage amount and register DamageEvent callbacks.
/// </summary>
public interface Damagable
{
	void damage(float amount);
	void addDamageEvent(DamageEvent damageEvent);
}
