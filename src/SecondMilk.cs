/*
 * Drives the truck through the next scene. Start plays the truck sound, dust and smoke, and moves
 * Truck and camera together for 6 s while both tyres spin. tyrestop then stops the tyres and dust
 * and loads level 4, and Escape returns to the previous level.
 */
using UnityEngine;

public class SecondMilk : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (!GameObject.Find ("TruckSound").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("TruckSound").GetComponent<AudioSource> ().Play();
		}
		GameObject.Find ("DustParticle").GetComponent<Renderer> ().sortingOrder = 6;
		if (!GameObject.Find ("DustParticle").GetComponent<ParticleSystem> ().isPlaying) {
			GameObject.Find ("DustParticle").GetComponent<ParticleSystem> ().Play ();
		}
		iTween.MoveTo (GameObject.Find ("Truck"), iTween.Hash ("x", 6.96f, "y", -1.85f, "time",6f, "easetype", iTween.EaseType.linear,"oncomplete","tyrestop","oncompletetarget",this.gameObject));
		// Camera and truck share the same 6 s linear timing, so the view tracks the truck until it
		// stops.
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 5.27f, "y", 0f, "time",6f, "easetype", iTween.EaseType.linear));
		// With speed 200 instead of a fixed time, each loop of three full turns (1080°) takes
		// about 1080 / 200 = 5.4 s.
		iTween.RotateTo (GameObject.Find ("Tyre1"), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("Tyre2"), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 200f, "easeType", iTween.EaseType.linear));
		GameObject.Find ("SmokeParticle").GetComponent<Renderer> ().sortingOrder = 4;
		if (!GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().isPlaying) {
			GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().Play ();
		}
	}
	void tyrestop(){
		iTween.Stop (GameObject.Find ("Tyre1"));
		iTween.Stop (GameObject.Find ("Tyre2"));
		if (GameObject.Find ("DustParticle").GetComponent<ParticleSystem> ().isPlaying) {
			GameObject.Find ("DustParticle").GetComponent<ParticleSystem> ().Stop ();

		}

		// Level 4 loads as soon as the truck's move completes.
		Application.LoadLevel (4);

	}
	void Update(){
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
		}
	}
}
