/*
 * Plays an ending sequence: Start drives the truck and camera to a stop while the tyres spin, and
 * when the truck's tween ends iTween calls tyrestop on this object to reveal the man, halt the
 * tyres and engine sound, fire the particles and slide three buttons in. Every object is found by
 * name at each use.
 */
using UnityEngine;
using UnityEngine.UI;
public class FinalScene : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		if(!GameObject.Find("TruckSound").GetComponent<AudioSource>().isPlaying){
			GameObject.Find("TruckSound").GetComponent<AudioSource>().Play();
		}

		GameObject.Find("Man").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);

		// iTween invokes the method named by oncomplete on oncompletetarget, so this string must
		// match the tyrestop method name.
		iTween.MoveTo(GameObject.Find("Truck"),iTween.Hash("x",34.2f,"y",-1.6f,"time",10.5f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "tyrestop", "oncompletetarget", this.gameObject));
		// A 0.5 s delay plus 10 s of travel lands the camera at 10.5 s, the same moment the truck
		// stops.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",32.6f,"y",0f,"time",10f,"delay",.5f, "easetype", iTween.EaseType.easeOutQuad));
		
		// A looping rotation never ends by itself; tyrestop stops it.
		iTween.RotateTo(GameObject.Find("Tyre1"),iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("Tyre2"),iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed",300f,"easeType",iTween.EaseType.linear));

		TsAdsManager.ShowChartboost();
	}

	void tyrestop(){
		GameObject.Find("Man").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);

		iTween.Stop(GameObject.Find("Tyre1"));
		iTween.Stop(GameObject.Find("Tyre2"));

		if(GameObject.Find("TruckSound").GetComponent<AudioSource>().isPlaying){
			GameObject.Find("TruckSound").GetComponent<AudioSource>().Stop();
		}


		GameObject.Find("SceneParticle").GetComponent<Renderer>().sortingOrder = 50;
		GameObject.Find("SceneParticle").GetComponent<ParticleSystem>().Play();
		GameObject.Find("SceneSound").GetComponent<AudioSource>().Play();
		
		// Delays of 1, 1.2 and 1.4 s stagger the three buttons.
		iTween.MoveTo(GameObject.Find("HomeBtn"),iTween.Hash("x",30.46f,"y",1.56f,"time",2f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("ReplayBtn"),iTween.Hash("x",32.09f,"y",1.56f,"time",2f,"delay",1.2f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo(GameObject.Find("RateBtn"),iTween.Hash("x",33.83f,"y",1.56f,"time",2f,"delay",1.4f,"easetype",iTween.EaseType.easeOutElastic));
	}

	void homeBtn(){
		Application.LoadLevel(0);
	}
	void replayBtn(){
		Application.LoadLevel(1);
	}
	void rateBtn(){
			TsAdsManager.RateUs();
		}
	// Update is called once per frame
	void Update () {
	}
}
