using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        // An ad is shown on every level start before the game scene loads.
        AdBuddizBinding.ShowAd();
		Application.LoadLevel ("Game");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
