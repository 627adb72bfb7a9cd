/*
 * Fires a projectile from one of two barrels toward a target point and enforces a cooldown for
 * each gun. Start must run before tryFire, because it fills the reload and last-shot tables keyed
 * by Gun. switchGun only changes which entry tryFire reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WeaponManager : MonoBehaviour {
	public GameObject bullet;
	public GameObject bulletLight;
	public GameObject barrelEnd;
	public GameObject barrelLightEnd;

	public ParticleSystem sparkBig;
	public ParticleSystem sparkSmall;
	
	private static float BULLET_SPEED = 30f;

	/// <summary>
	/// Cooldown for each gun, built in Start from seconds with Utils.createTimeSpan: 1 for TURREL,
	/// 0.5 for ARROW.
	/// </summary>
	private Dictionary<Gun, TimeSpan> reloadTime;
	private Dictionary<Gun, DateTime> lastShotTime;

	private Gun currentGun = Gun.ARROW;

	// Use this for initialization
	void Start () {
	reloadTime = new Dictionary<Gun, TimeSpan>(2) ;
		reloadTime.Add(Gun.TURREL, Utils.createTimeSpan(1f));
		reloadTime.Add(Gun.ARROW, Utils.createTimeSpan(.5f));

		lastShotTime = new Dictionary<Gun, DateTime>(2) ;
		// A default DateTime lies far in the past, so the first shot of each gun passes the
		// cooldown check.
		lastShotTime.Add(Gun.TURREL, new DateTime());
		lastShotTime.Add(Gun.ARROW, new DateTime());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void switchGun (Gun gun) {
		currentGun = gun;
	}

	public bool tryFire (Vector3 attackCoords) {

		TimeSpan timePassed = DateTime.Now - lastShotTime[currentGun];
		// For example, an ARROW fired 0.3 s ago fails against its 0.5 s reload, and false is
		// returned with no spawn.
		if (timePassed < reloadTime[currentGun]) {
			return false;
		}
		// The new timestamp is stored before spawning, so an accepted shot starts the cooldown at
		// once.
		lastShotTime[currentGun] = DateTime.Now;

		if (currentGun == Gun.TURREL) {
		// This vector points from the target to the barrel, so the velocity below negates it to
		// fly toward the target.
		Vector3 currentDirection = (barrelEnd.transform.position - attackCoords).normalized;
		
		Quaternion rotation = Quaternion.LookRotation (currentDirection, Vector3.up);
						Quaternion rotation90 = Quaternion.Euler (0f, 90f, 0f);
		// The spawned object faces along the target-to-barrel direction and is then yawed 90
		// degrees in its local space.
		Quaternion finalRotation = rotation * rotation90;

		Vector3 bulletSpeedNow = -currentDirection * BULLET_SPEED;
		
		GameObject localBullet = (GameObject)Instantiate (bullet, barrelEnd.transform.position, finalRotation);

		// Speed is always BULLET_SPEED, 30 units per second, whatever the distance to the target.
		localBullet.rigidbody.velocity = bulletSpeedNow;

		sparkBig.Play ();

		return true;

		} else if (currentGun == Gun.ARROW) {
			Vector3 currentDirection = (barrelLightEnd.transform.position - attackCoords).normalized;
			
			Quaternion rotation = Quaternion.LookRotation (currentDirection, Vector3.up);
			Quaternion rotation90 = Quaternion.Euler (0f, 90f, 0f);
			Quaternion finalRotation = rotation * rotation90;
			
			Vector3 bulletSpeedNow = -currentDirection * BULLET_SPEED;
			
			// Mirrors the TURREL path but uses the light prefab and barrel and plays no spark.
			GameObject localBullet = (GameObject)Instantiate (bulletLight, barrelLightEnd.transform.position, finalRotation);
			
			localBullet.rigidbody.velocity = bulletSpeedNow;


						return true;
		}
		return false;
	}
}
