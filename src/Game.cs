/*
 * Runs one timed level. A click or touch on the terrain turns the horizontal turret toward the hit
 * point and makes the player shoot there, and collected bonuses raise the score. The round ends
 * through Complete, reached from the countdown, the player's damage events, finishate or loose.
 * Complete acts once per round, guarded by the static isCompleated flag: it pauses the app, shows
 * the result panel and, on a win, saves stars and unlocks the next level.
 */
using UnityEngine;
using System;
public class Game : MScene {
	public PlayerController player;
	public WeaponManager weaponManager;
	public GameObject pause;
	public GameObject finish;
	public float timeToFinish = 40;
	public bool debugMode = false;
	public tk2dTextMesh timerLabel=null;
	public int score = 0;
    private int maxScore = 0;
	public GameObject horizontTurret;
	public GameObject veritcalTurret;
	public tk2dTextMesh scoreLabel;
	public MSlider hitPointsBar;
	public MSlider starsBar;
	public tk2dTextMesh plusLabel = null;
	public tk2dTextMesh minusLabel = null;
	public Terrain terrain;
	public GameObject[] levels;
	/// <summary>
	/// Static, so it survives scene reloads. Start resets it, and Update and damagePlayer stop
	/// reacting once it is set.
	/// </summary>
	public static bool isCompleated = false;
	private DateTime timeLeft;
    private Quaternion turnRotationH;
    private Quaternion turnRotationV;
    private bool isTurrelInMove;
    private Vector3 turrelDirection;
    private float cameraMove = 1;
    private Vector3 attackCoords;
	void Start()
	{
        // With the default timeToFinish, level index 2 gets 40 + 2 × 20 = 80 seconds.
        timeToFinish += MApplication.instance.currentLevel * 20;
        // Counted once at start, so this count alone sets the score target for the round.
        maxScore = GameObject.FindGameObjectsWithTag("Bonus").Length;
        isCompleated = false;
        player.addDamageEvent(damagePlayer);
		HidePause();
		initUIButtons();
        pause.active = false;
        finish.active = false;
        setTimeLeft(timeToFinish);
        Invoke("afterInit", 0.1f);
	}

	void Update () {
		// Checked before the completion guard, so screenshots still work on the finish screen.
		if (Input.GetKeyDown(KeyCode.Space)) {
			screenShoote();
		}
		if (isCompleated)
			return;
		terrainClick ();
		updateTimeLeft ();
	}
    void afterInit()
    {
        addScore(0);
    }
	public Terrain getCurrentTerrain()
	{
		return terrain;
	}
	/// <summary>
	/// Spawns a plusLabel copy one unit above position, facing the camera. The copy floats up at 2
	/// units/s and is destroyed after 4 s; then the score is added and the stars bar refreshed.
	/// </summary>
	public void addScore(int score, Vector3 position)
	{
		tk2dTextMesh label = (tk2dTextMesh) Instantiate (plusLabel, position + Vector3.up * 1f, Camera.main.transform.rotation);
		label.text = "+" + score;
		label.rigidbody.velocity = Vector3.up * 2;
		Destroy (label.gameObject, 4);
		addScore (score);
		updateStarsBar ();
	}
	protected override void InitGui()
	{
		base.InitGui ();
	}
	public void addScore(int count)
	{
		score+=count;
		scoreLabel.text = "x " + score.ToString ();
	}
	
	void initUIButtons()
	{
		getButton("PauseBtn").onClick = (MButton a) => { ShowPause(); };
	}
	public static void screenShoote()
	{
		string path = Application.persistentDataPath + "/screen" + UnityEngine.Random.Range (0, 11111)+".png";
		Debug.Log (path);
		Application.CaptureScreenshot (path);
	}
	public void ShowPause()
	{
		MApplication.instance.pause = true;
		pause.active = true;
	}
	public void HidePause()
	{
		MApplication.instance.pause = false;
		pause.active = false;
	}
	
	public void RetryClick()
	{
		Application.LoadLevel ("Game");
	}
	public void MenuClick()
	{
		Application.LoadLevel ("Menu");
	}
	public void NextClick()
	{
		Application.LoadLevel ("Menu");
	}
	void ShowFinish(string text)
	{
		finish.active = true;
		finish.GetComponentInChildren<MFinish> ().label.text = text;
	}

	void showAds()
	{
		AdBuddizBinding.ShowAd();
	}
	public  void Complete (bool complete, int stars)
	{
		if (isCompleated)
			return;
		isCompleated = true;
		MApplication.instance.profile.isFirstTime = false;
		showAds ();
		MApplication.instance.pause = true;
		// Clamps stars to 0..3, because callers pass raw values such as score / 2 or a time ratio
		// times 8.
		if (stars < 0) {
			stars = 0;
		}
				else if (stars > 3) {
			stars = 3;
				}
		ShowFinish (Localization.getText ((complete)?"win":"lose"));
		if (complete) {
			finish.GetComponentInChildren<MFinish> ().label.color = new Color(0, 1, 0);
			finish.GetComponentInChildren<MFinish> ().showStars (stars, complete);
		} else {
			finish.GetComponentInChildren<MFinish> ().label.color = new Color(1, 0, 0);
		}
		    if (complete) {
			    MApplication.instance.profile.setStars (MApplication.instance.currentLevel, stars);
			    // The profile setter stores this value + 1 only if that raises the unlocked count,
			    // so replaying an earlier level does not relock later ones.
			    MApplication.instance.profile.levels = MApplication.instance.currentLevel + 1;
		    }
	}
    void inputClick(Vector3 clickPosition)
    {
        // A tap that a 2D ray from the UI camera finds on an object tagged Button is left to the
        // UI and does not aim the turret.
        Ray rayBg = GameObject.Find("UICamera").GetComponent<Camera>().ScreenPointToRay(clickPosition);
        RaycastHit2D hitBg = Physics2D.Raycast(rayBg.origin, rayBg.direction);
            if (hitBg.collider != null && hitBg.collider.gameObject.tag == "Button")
            {
                return;
            }
		Ray ray = Camera.main.ScreenPointToRay(clickPosition);
            
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit))
                return;
			turrelDirection = horizontTurret.transform.position - hit.point;
            this.attackCoords = hit.point;
            turrelDirection = turrelDirection.normalized;
            turnRotationH = Quaternion.LookRotation(turrelDirection, Vector3.up);
            // Keeps only the y and w parts of the look rotation, so the turret turns about the
            // vertical axis alone.
            turnRotationH.z = 0;
            turnRotationH.x = 0;
            
            isTurrelInMove = true;
        
    }
	void terrainClick ()
	{
        if (Input.GetMouseButtonDown(0))
        {
            inputClick(Input.mousePosition);
        }
        else if (Input.touchCount > 0)
        {
            inputClick(Input.touches[0].position);
        }
        if (isTurrelInMove)
        {
            Quaternion oldRotation = horizontTurret.transform.rotation;
            // A Slerp factor of 1 snaps straight to the target, so the next frame sees no angle
            // change, fires and clears the flag. While a finger is down, inputClick reruns every
            // frame and the else branch also fires each frame.
            horizontTurret.transform.rotation = Quaternion.Slerp(horizontTurret.transform.rotation, turnRotationH, 1f);
            if (Quaternion.Angle(horizontTurret.transform.rotation, oldRotation) == 0)
            {
                isTurrelInMove = false;
                player.shoot(this.attackCoords);
            }
            else
                if (Input.touchCount > 0)
                {
                    player.shoot(this.attackCoords);
                }
        }
	}
	
	protected override void OnBackClick()
	{
		if (isCompleated) {
			Application.LoadLevel("Menu");
				}
		else if (MApplication.instance.pause)
					HidePause ();
				else
					ShowPause ();
	}
	public void finishate()
	{
		// Stars scale with the share of time left, measured in seconds against the full timer.
		// With 30 s left of 80, the result is 30 / 80 × 8 = 3; Complete clamps anything larger to
		// 3.
		Complete (true, (int)(Utils.dateTimeToSeconds(timeLeft) / timeToFinish * 8f));
	}
	public  void loose ()
	{		
		Complete(false,0);
	}

    private void updateStarsBar()
    {
        starsBar.value = getStarsCount() / 3;
    }

    private float getStarsCount()
    {
        // A tenth of the bonuses, truncated; with fewer than 10 bonuses this is 0, and the division
        // then counts each bonus.
        int requreidCount  = (int)(0.1f * this.maxScore);
        // With 25 bonuses the required count is 2, so at level index 3 the target is 6. A score of
        // 8 then gives 3 × (8 − 6) / 2 = 3 stars.
        return
            3 * (float)(score - MApplication.instance.currentLevel * requreidCount) / Math.Max(1, requreidCount);
    }
    private int getRequreidScore()
    {
        int requreidCount = (int)(0.1f * this.maxScore);
        return
            MApplication.instance.currentLevel * requreidCount;
    }

	private void updateTimeLeft()
	{
		TimeSpan delta = Utils.createTimeSpan(Time.deltaTime);
		// Once the time left no longer covers this frame's delta, the round ends. It counts as a
		// win only if the score exceeds getRequreidScore; Complete ignores repeat calls.
		if (timeLeft.Ticks <= delta.Ticks) {
			Complete(score > getRequreidScore(),(int) getStarsCount());
		} else {
			timeLeft-=delta;
		}

		if (timerLabel!=null) {
			if (!debugMode)
				timerLabel.text = timeLeft.ToString ("mm:ss.f");
			else {
				timerLabel.text = (1f/Time.deltaTime).ToString()+" fps";
			}
		}
		
	}
	public void setTimeLeft(float second)
	{
		this.timeLeft = Utils.createDateTime (second);
	}
	
	public void damagePlayer (float amount, float hpLeft)
	{
		if (isCompleated)
						return;
		inGameLabel (player.getPosition (), "-" + (int)amount, minusLabel);
		hitPointsBar.value = player.getHPRatio ();
		
		// Losing on health passes score / 2 as stars, but Complete shows and saves stars only for
		// wins.
		if (hpLeft < 1)
			Complete (false, score / 2);
	}
	

	
	void turnCamera (float turnAngle)
	{
		Vector3 pos = player.getPosition ();
		Vector3 camPos = new Vector3 (Camera.main.transform.position.x, 0, Camera.main.transform.position.z);
		Vector3 npos = new Vector3 (pos.x, 0, pos.z);
		Vector3 dv = camPos - npos;
		dv = Quaternion.Euler (0, turnAngle, 0) * dv;
		Vector3 cp = npos + dv;
		Camera.main.transform.position = new Vector3 (cp.x, Camera.main.transform.position.y, cp.z);
		Utils.turnAToB3D (Camera.main.transform, pos, Time.deltaTime);
	}
	public void inGameLabel (Vector3 position, string text, tk2dTextMesh labelProto)
	{
		tk2dTextMesh label = (tk2dTextMesh)Instantiate(labelProto, position + Vector3.up * 3f, Camera.main.transform.rotation);
		label.text = text;
		label.rigidbody.velocity = Vector3.up * 2;
		Destroy (label.gameObject, 4);
	}
	public void inGameLabel (Vector3 position, string text)
	{
		this.inGameLabel (position, text, plusLabel);
	}
}
