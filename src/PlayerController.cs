using UnityEngine;

/// <summary>
/// The player: hit points from the profile, damage reported to listeners, and shots through its
/// WeaponManager.
/// </summary>
public class PlayerController : MonoBehaviour, Damagable {
	private float hitPoints;
	private DamageEvent damageEvents;

	void Awake()
	{
		hitPoints = MApplication.instance.profile.maxLive;
	}

	public void damage(float amount)
	{
		hitPoints -= amount;
		if (damageEvents != null)
			damageEvents (amount, hitPoints);
	}

	public void addDamageEvent(DamageEvent damageEvent)
	{
		damageEvents += damageEvent;
	}

	public Vector3 getPosition()
	{
		return transform.position;
	}

	public float getHPRatio()
	{
		return hitPoints / MApplication.instance.profile.maxLive;
	}

	public void shoot(Vector3 attackCoords)
	{
		GetComponent<WeaponManager> ().tryFire (attackCoords);
	}
}
