/*
 * Drives a scripted milk-farm scene as a chain of timed steps. Start walks Char in, and each
 * iTween tween names the method to run when it starts or finishes, so control passes from step to
 * step through those callbacks. Four public pipe methods and three public bottle methods are not
 * called inside this class; each plays a reward burst and sound, then arms the next draggable
 * object with Drag and re-aims the shared Arrow. The lock buttons are enabled one at a time, and
 * truckBtn rebinds Lock1's ActionDown so the same buttons later run the closing steps, which start
 * the truck and end by loading another level.
 */
using UnityEngine;
using System.Collections;

public class MilkStory : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Checking isPlaying first keeps a cow sound that is already playing from being restarted
		// from its beginning.
		if (!GameObject.Find ("SingleCow").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("SingleCow").GetComponent<AudioSource> ().Play();
		}
        // Both lock buttons stay disabled through the pipe and bottle steps; Chr2back is where
        // Lock1 is first enabled.
        GameObject.Find("Lock1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Lock2").GetComponent<tk2dButton>().enabled = false;
        // Alpha 0 hides the Arrow without deactivating it, which matters because GameObject.Find
        // only returns active objects and the Arrow is looked up by name throughout.
        GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
        // iTween delivers oncomplete and onstart callbacks by sending the named message to the
        // given target, so these strings must match the method names below exactly, or the chain
        // silently stops. Here Char walks to (2.36, 0.08) in one second and then anim runs.
        iTween.MoveTo (GameObject.Find ("Char"), iTween.Hash ("x", 2.36f, "y", 0.08f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "anim", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Starts Char's animation, then after 0.5 s swings Text2 to y = 0 with an elastic ease so it
	/// faces the camera, and hands over to working when the swing ends.
	/// </summary>
	void anim(){
		GameObject.Find ("Char").GetComponent<tk2dSpriteAnimator> ().Play ();
		iTween.RotateTo(GameObject.Find("Text2"),iTween.Hash("y",0f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","working","oncompletetarget",this.gameObject));

	}
	void working(){
		// The Text2 turn back to y = 90 (edge-on) and Char's walk out share the same 3 s delay, so
		// the text stays readable for that long and vanishes as Char leaves.
		iTween.RotateTo (GameObject.Find ("Text2"), iTween.Hash ("y", 90f, "time", 1f, "delay", 3f, "easetype", iTween.EaseType.easeInElastic));
		// onstart fires charChange when the delayed walk begins, so the sprite changes as Char
		// starts moving to x 7.21; back runs on arrival.
		iTween.MoveTo (GameObject.Find ("Char"), iTween.Hash ("x", 7.21f, "y", 0.08f, "time", 1f,"delay",3f, "easetype", iTween.EaseType.linear,"onstart","charChange","onstarttarget",this.gameObject,"oncomplete", "back", "oncompletetarget", this.gameObject));

	}
	void charChange(){
		// The sprite id is looked up by name in the sprite's own collection, so the name must
		// exist in that collection.
		GameObject.Find ("Char").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Char").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("charctr(2)1"));
	}
	void back(){
		// The Arrow is made visible and reset to its start point before the looping move, because
		// each loop jumps back to the position the Arrow held when the tween began.
		GameObject.Find ("Cow").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-1.754f, -1.665f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -2.102f, "y", -0.651f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		// Adding Drag here is what makes MilkPipe1 draggable from this point; its collider is then
		// reshaped to fit the pipe.
		GameObject.Find ("MilkPipe1").AddComponent<Drag> ();
		GameObject.Find ("MilkPipe1").GetComponent<BoxCollider> ().center = new Vector3 (0.17f, -0.25f, -0.05f);
		GameObject.Find ("MilkPipe1").GetComponent<BoxCollider> ().size = new Vector3 (0.63f, -0.85f, 0f);
	}
	/// <summary>
	/// Places TaskParticle at a fixed point and gives it sortingOrder 30 so the burst draws over
	/// the scene sprites, plays the task sound, drops MilkPipe1 to sorting order 4, and arms
	/// MilkPipe2 while the Arrow loops toward it.
	/// </summary>
	public void firstPipe(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-2.64f, -0.84f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("MilkPipe1").GetComponent<tk2dSprite> ().SortingOrder = 4;
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-2.1f, -1.83f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -2.38f, "y", -0.77f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		GameObject.Find ("MilkPipe2").AddComponent<Drag> ();
		GameObject.Find ("MilkPipe2").GetComponent<BoxCollider> ().center = new Vector3 (0.04f, -0.38f, -0.05f);
		GameObject.Find ("MilkPipe2").GetComponent<BoxCollider> ().size = new Vector3 (0.31f, 1.05f, 0f);
	}
	/// <summary>
	/// Same pattern one pipe further on. MilkPipe4 is also raised to sorting order 7 here, before
	/// ThirdPipe makes it draggable, so the layering of the overlapping pipes is set across these
	/// methods.
	/// </summary>
	public void SecondPipe(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-2.64f, -0.84f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("MilkPipe2").GetComponent<tk2dSprite> ().SortingOrder = 4;
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-2.56f, -1.797f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -2.666f, "y", -0.711f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		GameObject.Find ("MilkPipe3").AddComponent<Drag> ();
		GameObject.Find ("MilkPipe3").GetComponent<BoxCollider> ().center = new Vector3 (-0.13f, -0.33f, -0.05f);
		GameObject.Find ("MilkPipe3").GetComponent<BoxCollider> ().size = new Vector3 (0.36f, -0.93f, 0f);
		GameObject.Find ("MilkPipe4").GetComponent<tk2dSprite> ().SortingOrder = 7;
	}
	/// <summary>
	/// Arms MilkPipe4, the last pipe that gets a Drag component.
	/// </summary>
	public void ThirdPipe(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-2.64f, -0.84f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("MilkPipe3").GetComponent<tk2dSprite> ().SortingOrder = 6;
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-3.108f, -1.762f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -2.746f, "y", -0.572f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
		GameObject.Find ("MilkPipe4").AddComponent<Drag> ();
		GameObject.Find ("MilkPipe4").GetComponent<BoxCollider> ().center = new Vector3 (-0.2f, -0.32f, -0.05f);
		GameObject.Find ("MilkPipe4").GetComponent<BoxCollider> ().size = new Vector3 (0.51f, 0.86f, 0f);
	}
	/// <summary>
	/// No further pipe is armed. Instead CowMilk pulses, its scale ping-ponging to 1.04 every 0.5
	/// s, and all four pipes jiggle in local space on the same 0.5 s ping-pong.
	/// </summary>
	public void FourthPipe(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-2.64f, -0.84f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("MilkPipe4").GetComponent<tk2dSprite> ().SortingOrder = 5;
		iTween.ScaleTo (GameObject.Find ("CowMilk"),iTween.Hash("x",1.04f,"y",1.04f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("MilkPipe1"), iTween.Hash ("x", -2.2316f, "y", -0.8998615f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("MilkPipe2"), iTween.Hash ("x", -2.570331f, "y", -1.010331f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("MilkPipe3"), iTween.Hash ("x", -2.870992f, "y", -0.9719849f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo (GameObject.Find ("MilkPipe4"), iTween.Hash ("x", -2.940331f, "y", -0.8713233f, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		// The camera pan to x -9.54 waits 4 s and then takes 3 s, so the pulsing is seen for about
		// 4 s before the view moves to the truck. FillTruck runs when the pan ends.
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", -9.54f, "y", 0f, "time", 3f,"delay",4f, "easetype", iTween.EaseType.linear,"oncomplete","FillTruck","oncompletetarget",this.gameObject));
	}
	void FillTruck(){
		// Char2 walks to the truck in one second before char2 takes over.
		iTween.MoveTo (GameObject.Find ("Char2"), iTween.Hash ("x", -8.044568f, "y", -0.2909659f, "time", 1f, "easetype", iTween.EaseType.linear,"oncomplete","char2","oncompletetarget",this.gameObject));
	}
	void char2(){
		GameObject.Find ("Char2").GetComponent<tk2dSpriteAnimator> ().Play ();
		iTween.RotateTo(GameObject.Find("Text3"),iTween.Hash("y",0f,"time",1f,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		// As with Char, the exit walk waits 3 s. Its onstart runs char2Change, which also turns
		// Text3 away, and Chr2back runs on arrival at x 7.21.
		iTween.MoveTo (GameObject.Find ("Char2"), iTween.Hash ("x", 7.21f, "y", 0.08f, "time", 1f,"delay",3f, "easetype", iTween.EaseType.linear,"onstart","char2Change","onstarttarget",this.gameObject,"oncomplete", "Chr2back", "oncompletetarget", this.gameObject));
	}
	void char2Change(){
		// Text3 is turned edge-on when the exit walk starts, with no delay of its own.
		iTween.RotateTo(GameObject.Find("Text3"),iTween.Hash("y",90f,"time",1f,"easetype",iTween.EaseType.easeInElastic));
		GameObject.Find ("Char2").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Char2").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("charct1"));
	}
	void Chr2back(){
        GameObject.Find("Lock1").GetComponent<tk2dButton>().enabled = true;
        // Rotating the Arrow 180° about y mirrors it before leftArrow places it at (-5.38, 1.876)
        // beside Lock1.
        GameObject.Find ("Arrow").transform.localRotation = Quaternion.Euler (0, 180, 0);
		leftArrow (-5.38f, 1.876f);
	}
	/// <summary>
	/// Lock1 is disabled and Lock2 enabled in the same step, so the locks can only be used in
	/// order. Lock1Front switches to the "Truckopen" sprite, and the Arrow moves to the second
	/// lock.
	/// </summary>
	void lock1Open(){
		leftArrow (-13.37f, 1.88f);
        GameObject.Find("Lock2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Lock1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("Lock1Front").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Lock1Front").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Truckopen"));

	}
	/// <summary>
	/// With both locks open, the Arrow is hidden and TruckNet drops with a bounce to local (-1.25)
	/// height. milkBottle1 runs when it lands.
	/// </summary>
	void lock2Open(){
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
        GameObject.Find("Lock2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("Lock2Front").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Lock2Front").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Truckopen"));
		iTween.MoveTo (GameObject.Find ("TruckNet"), iTween.Hash ("x", 2.25f, "y", -1.25f, "time", 0.5f, "islocal",true,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","milkBottle1","oncompletetarget",this.gameObject));

	}
	void milkBottle1(){
		// Bottle1 slides to the shared spawn point (-6.5, -1.32) in half a second and becomes
		// draggable only after it arrives.
		iTween.MoveTo (GameObject.Find ("Bottle1"), iTween.Hash ("x", -6.5f, "y", -1.32f, "time", 0.5f, "easetype",iTween.EaseType.linear,"oncomplete","milkBottle1drag","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Each milkBottleNdrag arms its bottle, turns the Arrow 232.95° about z, and loops it from the
	/// spawn point toward that bottle's slot. The three targets differ mainly in x: -9.84, -8.52
	/// and -6.83.
	/// </summary>
	void milkBottle1drag(){
		GameObject.Find ("Bottle1").AddComponent<Drag> ();
		GameObject.Find ("Arrow").transform.localRotation = Quaternion.Euler (0, 0, 232.95f);
		GameObject.Find ("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-6.19f, -1.05f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -9.84f, "y", 1.20f, "time",1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}
	/// <summary>
	/// Bursts TaskParticle near the first slot at (-10.18, 0.94), then sends Bottle2 to the spawn
	/// point, where milkBottle2drag arms it.
	/// </summary>
	public void firstBottle(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-10.18f, 0.94f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("Bottle1").GetComponent<tk2dSprite> ().SortingOrder = 3;
		iTween.MoveTo (GameObject.Find ("Bottle2"), iTween.Hash ("x", -6.5f, "y", -1.32f, "time", 0.5f, "easetype",iTween.EaseType.linear,"oncomplete","milkBottle2drag","oncompletetarget",this.gameObject));
		// Parenting Bottle1 to Truck makes it travel with the truck when truckless drives it off;
		// setting Transform.parent keeps the bottle's world position.
		GameObject.Find ("Bottle1").transform.parent = GameObject.Find ("Truck").transform;
	}
	void milkBottle2drag(){
		GameObject.Find ("Bottle2").AddComponent<Drag> ();
		GameObject.Find ("Arrow").transform.localRotation = Quaternion.Euler (0, 0, 232.95f);
		GameObject.Find ("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-6.19f, -1.05f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -8.52f, "y", 1.12f, "time",1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}
	/// <summary>
	/// Same as firstBottle for the second slot: Bottle2 is settled and parented, and Bottle3 is
	/// fetched.
	/// </summary>
	public void secondBottle(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-8.43f, 0.94f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("Bottle2").GetComponent<tk2dSprite> ().SortingOrder = 3;
		iTween.MoveTo (GameObject.Find ("Bottle3"), iTween.Hash ("x", -6.5f, "y", -1.32f, "time", 0.5f, "easetype",iTween.EaseType.linear,"oncomplete","milkBottle3drag","oncompletetarget",this.gameObject));
		GameObject.Find ("Bottle2").transform.parent = GameObject.Find ("Truck").transform;
	}
	void milkBottle3drag(){
		GameObject.Find ("Bottle3").AddComponent<Drag> ();
		GameObject.Find ("Arrow").transform.localRotation = Quaternion.Euler (0, 0, 232.95f);
		GameObject.Find ("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find ("Arrow").transform.localPosition = new Vector2 (-6.19f, -1.05f);
		iTween.MoveTo (GameObject.Find ("Arrow"), iTween.Hash ("x", -6.83f, "y", 1.22f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}
	public void thirdBottle(){
		GameObject.Find ("TaskParticle").transform.localPosition = new Vector2 (-6.9f, 0.94f);
		GameObject.Find ("TaskParticle").GetComponent<Renderer> ().sortingOrder = 30;
		GameObject.Find ("TaskParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("TaskSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("Bottle3").GetComponent<tk2dSprite> ().SortingOrder = 3;
		// After the third bottle no bottle is fetched. TruckNet rises back to local y ≈ 1.218, and
		// truckBtn runs once it settles.
		iTween.MoveTo (GameObject.Find ("TruckNet"), iTween.Hash ("x", 2.248501f, "y", 1.217701f, "time", 0.5f, "islocal",true,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","truckBtn","oncompletetarget",this.gameObject));
		GameObject.Find ("Bottle3").transform.parent = GameObject.Find ("Truck").transform;
	}
	/// <summary>
	/// Re-enables Lock1, raises its collider centre by 0.55, and points the Arrow at it again.
	/// </summary>
	void truckBtn(){
        GameObject.Find("Lock1").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find ("Lock1").GetComponent<BoxCollider> ().center = new Vector3 (0, 0.55f, -0.03f);
		GameObject.Find ("Arrow").transform.localRotation = Quaternion.Euler (0, 180, 0);
		leftArrow (-5.18f, 2.68f);
		// Rebinding ActionDown means later presses on Lock1 send lock1Close. The string must match
		// that method name exactly.
		GameObject.Find ("Lock1").GetComponent<tk2dButton> ().ActionDown = "lock1Close";
	}
	/// <summary>
	/// Mirrors the opening step for closing. Lock2 is enabled and Lock1 disabled, Lock1Front shows
	/// "Truckclose", and Lock2 gets the same raised collider and is rebound to lock2Close.
	/// </summary>
	void lock1Close(){
		Debug.Log ("ehti");
        GameObject.Find("Lock2").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Lock1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("Lock1Front").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Lock1Front").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Truckclose"));
		GameObject.Find ("Lock2").GetComponent<tk2dButton> ().ActionDown = "lock2Close";
		leftArrow (-13.37f, 2.68f);
		GameObject.Find ("Lock2").GetComponent<BoxCollider> ().center = new Vector3 (0, 0.55f, -0.03f);
	}
	void lock2Close(){
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
        GameObject.Find("Lock2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("Lock2Front").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Lock2Front").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Truckclose"));
		// After 2 s the truck shakes for 0.5 s. trucksmok fires as the shake starts and truckStart
		// when it ends.
		iTween.ShakePosition (GameObject.Find ("Truck"), iTween.Hash ("amount", new Vector3(0.03f,0.03f), "time", 0.5f, "delay", 2f,"onstart","trucksmok","onstarttarget",this.gameObject,"oncomplete","truckStart","oncompletetarget",this.gameObject));
	}
	void trucksmok(){
		// Sorting order 2 keeps the smoke behind sprites drawn at higher orders.
		GameObject.Find ("SmokeParticle").GetComponent<Renderer> ().sortingOrder = 2;
		GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("StartSount").GetComponent<AudioSource> ().Play();
	}
	void truckStart(){
		GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("StartSount").GetComponent<AudioSource> ().Play();
		iTween.ShakePosition (GameObject.Find ("Truck"), iTween.Hash ("amount", new Vector3(0.03f,0.03f), "time", 0.5f, "delay", 1f));
		// Counting from truckStart, this shake runs at 1–1.5 s. trackStr plays smoke and sound at
		// 1 s, and its own shake runs at 3–3.5 s, so together with lock2Close's shake the truck
		// shakes three times before truckless.
		StartCoroutine (trackStr ());
	}
	IEnumerator trackStr(){
		yield return  new WaitForSeconds (1f);
		iTween.ShakePosition (GameObject.Find ("Truck"), iTween.Hash ("amount", new Vector3(0.03f,0.03f), "time", 0.5f, "delay", 2f,"oncomplete","truckless","oncompletetarget",this.gameObject));
		GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("StartSount").GetComponent<AudioSource> ().Play();

	}
	void truckless(){
		if (!GameObject.Find ("TruckSound").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("TruckSound").GetComponent<AudioSource> ().Play();
		}
		// Parenting SmokeParticle to Truck keeps the exhaust with the truck as it drives away.
		GameObject.Find ("SmokeParticle").transform.parent =  GameObject.Find("Truck").transform;
		// A small looping shake keeps the truck rumbling during the 4 s drive to x -21.9, and
		// nextScene stops it.
		iTween.ShakePosition (GameObject.Find ("Truck"), iTween.Hash ("amount", new Vector3(0.01f,0.01f), "time", 0.5f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.loop));
		iTween.MoveTo (GameObject.Find ("Truck"), iTween.Hash ("x", -21.9f, "y", -0.2f, "time", 4f, "easetype", iTween.EaseType.linear, "oncomplete", "nextScene","oncompletetarget",this.gameObject));
		// Setting loop makes the smoke emit continuously instead of in the single bursts used
		// earlier.
		GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().loop = true;
		GameObject.Find ("SmokeParticle").GetComponent<Renderer> ().sortingOrder = 2;
		if (!GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().isPlaying) {
			GameObject.Find ("SmokeParticle").GetComponent<ParticleSystem> ().Play ();
		}
		// LoopRotate on both tyres makes them turn while the truck moves.
		GameObject.Find ("Tyre1").AddComponent<LoopRotate> ();
		GameObject.Find ("Tyre2").AddComponent<LoopRotate> ();
	}
	void nextScene(){
		// Stopping the truck's tweens ends the looping shake before the level changes.
		iTween.Stop (GameObject.Find ("Truck"));
		Destroy (GameObject.Find ("Tyre1").AddComponent<LoopRotate> ());
		Destroy (GameObject.Find ("Tyre2").AddComponent<LoopRotate> ());
		// Loads build index 3, then initializes the interstitial ad.
		Application.LoadLevel (3);
		TsAdsManager.InitializeAdmobInterstitial();
	}
	/// <summary>
	/// Hides the Arrow, stops its looping tweens, and removes any DownArrowEffect or
	/// LeftArrowEffect, so only the fresh LeftArrowEffect drives it. It then places the Arrow in
	/// world space (unlike the localPosition used elsewhere) with z set to 0 by the Vector2
	/// conversion, and shows it.
	/// </summary>
	public void leftArrow(float pX,float pY){
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		iTween.Stop (GameObject.Find ("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> ());
		}
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> ());
		}
		GameObject.Find ("Arrow").transform.position = new Vector2 (pX, pY);
		GameObject.Find ("Arrow").AddComponent<LeftArrowEffect> ();
		GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
		
	}
	void Update(){
		// GetKey is true on every frame the key is held. Each such frame loads the build index one
		// below the current level and initializes the interstitial ad.
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);
            TsAdsManager.InitializeAdmobInterstitial();
		}
	}
}
