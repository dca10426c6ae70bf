/*
 * Plays a scripted cutscene by chaining timed animations through tween completion callbacks. Start
 * hides the crack, starts idle animations and moves the character and caption in and back out.
 * When the caption's exit tween finishes, it calls story by name, and story starts crack. crack
 * flashes the crack, plays the sound, opens the door and sends three cows and the camera right.
 * The camera tween's completion calls nextScene, which waits two seconds and loads scene index 2.
 * Callbacks are named by string, so renaming story or nextScene silently breaks the chain.
 */
using UnityEngine;
using System.Collections;

public class StoryBoard : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Alpha 0 hides the crack until crack flashes it.
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 0);
		GameObject.Find ("OtherCow4").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("Cock").GetComponent<tk2dSpriteAnimator> ().Play ();
		// The pingpong loop swings Stick between its start angle and -30 every half second until
		// crack rotates it back to 0.
		iTween.RotateTo (GameObject.Find ("Stick"), iTween.Hash ("x", -30f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		GameObject.Find ("Cow5").GetComponent<tk2dSpriteAnimator> ().Play ("FirstCow");
		iTween.MoveTo(GameObject.Find("Char"),iTween.Hash("x",-2.59f,"y",-0.81f,"time",1.0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Text1"),iTween.Hash("x",-2.023438f,"y",0.9424988f,"time",1.0f,"easetype",iTween.EaseType.easeOutBounce));
		
		// Delay 2.0 starts the exit one second after the one-second entry ends; Text1 leaves 0.2
		// seconds later, so its completion marks the intro's end.
		iTween.MoveTo(GameObject.Find("Char"),iTween.Hash("x",-7.02f,"y",-0.81f,"time",1.0f,"delay",2.0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Text1"),iTween.Hash("x",-2.02f,"y",5.54f,"time",1.0f,"delay",2.2f,"easetype",iTween.EaseType.easeInBounce,"oncomplete","story","oncompletetarget",this.gameObject));
		
	}
	
	void story(){
		StartCoroutine(crack());
	}
	
	IEnumerator crack(){
		// Three 0.1-second flashes take 0.5+0.1+0.9+0.1+0.9+0.1 = 2.6 seconds in total.
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 0);
		yield return new WaitForSeconds (0.9f);
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 0);
		yield return new WaitForSeconds (0.9f);
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 1);
		yield return new WaitForSeconds (0.1f);
		GameObject.Find ("Crack").GetComponent<tk2dSprite> ().color = new Color(1, 1, 1, 0);
		// Checking isPlaying keeps a sound already in progress from restarting.
		if (!GameObject.Find ("CowSound").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find("CowSound").GetComponent<AudioSource>().Play();
		}
		iTween.RotateTo (GameObject.Find ("Stick"), iTween.Hash ("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("Door").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("Cow1").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("Cow2").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("Cow3").GetComponent<tk2dSpriteAnimator> ().Play ();
		// Delays of 1, 3 and 5 seconds send the cows out one after another, arriving at 8, 10.5
		// and 12.5 seconds.
		iTween.MoveTo(GameObject.Find("Cow1"),iTween.Hash("x",15.7f,"y",-1.33f,"time",7.0f,"delay",1f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Cow2"),iTween.Hash("x",15.7f,"y",-1.33f,"time",7.5f,"delay",3f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("Cow3"),iTween.Hash("x",15.7f,"y",-1.33f,"time",7.5f,"delay",5f,"easetype",iTween.EaseType.linear));
		// The camera moves from 6 to 15 seconds, ending after every cow has arrived.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",9.54f,"y",0f,"time",9.0f,"delay",6f,"easetype",iTween.EaseType.linear,"oncomplete","nextScene","oncompletetarget",this.gameObject));
	}
	
	void nextScene(){
		Debug.Log("NextScene");
		StartCoroutine(scene());
	}
	
	IEnumerator scene(){
		yield return new WaitForSeconds(2.0f);
		// Scene 2 is loaded by build index, so reordering the build's scene list changes the
		// target.
		Application.LoadLevel(2);
		TsAdsManager.ShowAdmobInterstitial();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
