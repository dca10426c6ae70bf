/*
 * Runs the factory level as a fixed chain of steps. Start readies Bowl1, and most public methods
 * ready the next item by giving it a Drag component and moving the Arrow over the spot it should
 * reach. The bottle steps also shift the Belt so that the next bottle stands at x 20.12, and
 * milk1boxt ends the chain by loading level 5.
 */
using UnityEngine;

public class Factory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		nextItem ("Bowl1", 9.95f, 8.53f);
	}
	public void firstDoor(){
		nextItem ("Bowl2", 9.95f, 8.53f);
	}
	public void secondDoor(){
		nextItem ("MilkBottle2", 20.12f, 0.7f);
	}
	public void milkSetbox(){
		nextBottle ("MilkBottle2", "MilkBottle1");
	}
	public void milkSet1box(){
		nextBottle ("MilkBottle1", "MilkBottle3");
	}
	public void milkSet3box(){
		nextBottle ("MilkBottle3", "MilkBottle4");
	}
	public void milkSet4box(){
		GameObject.Find ("MilkBottle4").transform.parent = null;
		nextItem ("MilkBox5", 24.5f, 0.81f);
	}
	public void milk1box(){
		nextItem ("MilkBox4", 25.38f, -0.3f);
	}
	public void milk2box(){
		nextItem ("MilkBox3", 23.72f, 0.9f);
	}
	public void milk3box(){
		nextItem ("MilkBox2", 22.07f, 1.25f);
	}
	public void milk2boxt(){
		nextItem ("MilkBox1", 21.96f, -0.01f);
	}
	public void milk1boxt(){
		Application.LoadLevel (5);
	}
	// The placed bottle leaves the belt, and the belt brings the next one under the arrow.
	void nextBottle(string placed,string next){
		// Unparenting first keeps the placed bottle from moving with the belt.
		GameObject.Find (placed).transform.parent = null;
		// The belt's target x is 20.12 minus the next bottle's local x, so MilkBottle1 at -0.82
		// puts the belt at 20.94.
		iTween.MoveTo (GameObject.Find ("Belt"), iTween.Hash ("x", 20.12f - GameObject.Find (next).transform.localPosition.x, "time", 1f, "easetype", iTween.EaseType.linear));
		nextItem (next, 20.12f, 0.7f);
	}
	void nextItem(string item,float pX,float pY){
		GameObject.Find (item).AddComponent<Drag> ();
		downArrow (pX, pY);
	}
	public void downArrow(float pX,float pY){
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
	}
}
