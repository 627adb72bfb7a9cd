/*
 * Builds the level-select grid from the tile template. showBtns clones it raws × cols times below
 * the back button, numbers each copy from 1 and enables only slots whose index is below the
 * profile's unlocked count, showing their stored stars. Clicking a slot stores its index as the
 * current level and loads the loading screen. OnResize repositions the same buttons, so it depends
 * on showBtns having filled btns in row-major order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels : MScene {
	public GameObject tile;
	public int cols = 5;
	public int raws = 1;
	List<GameObject> btns;
	protected override void InitGui()
	{
		base.InitGui ();
		getButton("BackBtn").onClick = (MButton a) => {Application.LoadLevel("Menu");};
		getButton("BackBtn").onDown = (MButton a) => {};
		showBtns ();
	}

	void showBtns()
	{
		btns = new List<GameObject> ();
		Debug.Log ("start");
		float yShift = getButton ("BackBtn").height*1.1f;
		// Each cell gets an equal share of the view; with a width of 10 and 5 columns, w = 2 and
		// column 0 is centred 1 unit from the left edge. Rows start below the back button, whose
		// height plus 10% is reserved at the top.
		float w = MApplication.instance.worldViewArea.width / cols;
		float h = (MApplication.instance.worldViewArea.height - yShift) / raws;
		for (int i = 0; i < raws; i++)

						for (int j = 0; j < cols; j++) {
								float xCenter = MApplication.instance.worldViewArea.x + w * (j + 0.5f);
								float yCenter = MApplication.instance.worldViewArea.yMax - yShift - h * (i + 0.5f) + 0.1f;
								GameObject p = Instantiate (tile, new Vector3 (xCenter, yCenter, 0), Quaternion.identity) as GameObject;
					Debug.Log("instance created");
								MLevelButton b = p.GetComponent (typeof(MLevelButton)) as MLevelButton;
									b.scaleX *= GameObject.Find("Back").GetComponent<MSprite>().scaleX*0.8f;
									b.scaleY *= GameObject.Find("Back").GetComponent<MSprite>().scaleY*0.8f;
									int stars = MApplication.instance.profile.getStars(i * cols + j);
								int lvls = MApplication.instance.profile.levels;
									if (i * cols + j < lvls) {
									
									b.SetStars(stars);
									b.onClick =
										( 
										MButton target) => 
											{
												// btns is filled in i × cols + j order, so the
												// clicked button's list index equals its slot index,
												// one less than its label.
												MApplication.instance.currentLevel = btns.IndexOf(target.gameObject);
												Application.LoadLevel("LoadingScreen");
											};
									b.onDown = (MButton a) => {};
								} else {
									b.enable = false;
								}
								tk2dTextMesh label = p.GetComponentInChildren (typeof(tk2dTextMesh)) as tk2dTextMesh;
								label.text = (i * cols + j + 1).ToString ();
								btns.Add (p);
						}
		Destroy (tile);
				}
	protected override void OnResize()
	{
		base.OnResize ();
		float yShift = getButton ("BackBtn").height*1.1f;
		float w = MApplication.instance.worldViewArea.width / cols;
		float h = (MApplication.instance.worldViewArea.height - yShift)/ raws;
		for (int i = 0; i < raws; i++)
			for (int j = 0; j < cols; j++) {
				GameObject p= btns[i*cols+j];
				MButton b=p.GetComponent(typeof(MButton)) as MButton;
				b.x = MApplication.instance.worldViewArea.x + w * (j + 0.5f);
				b.y = MApplication.instance.worldViewArea.yMax - yShift - h * (i + 0.5f);
				
			}
		}
	protected override void OnBackClick()
	{
		base.OnBackClick ();
		Application.LoadLevel ("Menu");
	}
	}
