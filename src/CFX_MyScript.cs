/*
 * Moves this object's renderer and its direct children's renderers onto the GUI sorting layer at
 * order 5. On demand, play() starts the particle systems on the object and its direct children;
 * grandchildren are not touched.
 */
using UnityEngine;

public class CFX_MyScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		renderer.sortingOrder=5;
		renderer.sortingLayerID=5;
		renderer.sortingLayerName="GUI";
		for (int i=0; i<transform.GetChildCount(); ++i)
		if(transform.GetChild(i).renderer!=null)
		{
			transform.GetChild(i).renderer.sortingOrder=5;
			transform.GetChild(i).renderer.sortingLayerID=5;
			transform.GetChild(i).renderer.sortingLayerName="GUI";
		}
	}
	public void play()
	{
		ParticleSystem ps= GetComponent<ParticleSystem>();
		if( ps!=null)
		{
			ps.Play();
		}
		for (int i=0; i<transform.GetChildCount(); ++i)
		{	
			ParticleSystem ps2= transform.GetChild(i).GetComponent<ParticleSystem>();
			if( ps2!=null)
			{
				ps2.Play();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
