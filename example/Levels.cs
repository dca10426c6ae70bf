/*
 * Builds a level's objects in code: Make picks one of six builders by level index, and each
 * builder stacks small helpers. Thing makes a named object at a local position, Sprite adds a
 * tk2dSprite to it, Animated adds an animator with clips, Button adds a BoxCollider and a
 * tk2dButton that sends a message to a target, and Sound and Particles add audio or particle
 * components. Program and the game's components later find these objects by name with
 * GameObject.Find, so renaming one breaks those lookups.
 */
using UnityEngine;

// What the game's six scenes hold: each level's objects, made in code where a scene file would hold them.
public static class Levels {

	/// <summary>
	/// Indices 0 to 5 each build one level; any other value falls through the switch and builds
	/// nothing.
	/// </summary>
	public static void Make (int level) {
		switch (level) {
		case 0: Menu (); break;
		case 1: Story (); break;
		case 2: Milking (); break;
		case 3: Drive (); break;
		case 4: Factory (); break;
		case 5: Final (); break;
		}
	}

	static void Menu () {
		GameObject music = Thing ("MainBgSound", 0, 0);
		music.AddComponent<AudioSource> ();
		music.AddComponent<BgSoundController> ();
		GameObject menuObj = Thing ("MenuObj", 0, 0);
		menuObj.AddComponent<MainMenu> ();
		GameObject logo = Thing ("LogoObject", 0, 0);
		logo.AddComponent<Logo> ();
		// The three words start at zero scale, so they stay invisible until something scales them
		// up.
		foreach (GameObject word in new[] { Sprite ("Kids", -2, 0.5f, logo), Sprite ("Fun", 0, 0.5f, logo), Sprite ("Studio", 2, 0.5f, logo) }) {
			word.transform.localScale = new Vector3 (0, 0, 0);
		}
		// The clip arguments are name, length in seconds and whether it plays once, so Hat lasts
		// 1.5 seconds and plays once.
		Animated ("HatAnim", 0, 1.5f, logo, new tk2dSpriteAnimationClip ("Hat", 1.5f, true));
		// Children of MainMenu are placed relative to it, so Milk1 ends up at world (9.6, -0.2).
		GameObject mainMenu = Thing ("MainMenu", 12, 0);
		Sprite ("Milk1", -2.4f, -0.2f, mainMenu);
		Sprite ("Milk2", -1.8f, -0.4f, mainMenu);
		Sprite ("Milk3", -1.2f, -0.2f, mainMenu);
		Sprite ("Tail", 2.6f, -0.5f, mainMenu).transform.localRotation = Quaternion.Euler (0, 0, 20);
		Animated ("Title", -1.54f, 6, mainMenu, new tk2dSpriteAnimationClip ("Title", 1, true));
		Animated ("Ear", 2, 0.8f, mainMenu, new tk2dSpriteAnimationClip ("Ear", 1, false));
		// Each button sends its action string to MenuObj when pressed, so the MainMenu component
		// there is what receives playBtn, rateBtn and moreBtn.
		Button ("PlayBtn", -0.14f, -6, mainMenu, menuObj, "playBtn").AddComponent<ButtonEffect> ();
		Button ("RateBtn", -1.6f, -6, mainMenu, menuObj, "rateBtn").AddComponent<ArrowEffect> ();
		Button ("MoreBtn", 1.27f, -6, mainMenu, menuObj, "moreBtn").AddComponent<BlinkEffect> ();
	}

	static void Story () {
		Thing ("StoryBoard", 0, 0).AddComponent<StoryBoard> ();
		Thing ("tk2dCamera", 0, 0);
		Sprite ("Crack", 1, 1.5f);
		Animated ("OtherCow4", 4, -1.3f, null, new tk2dSpriteAnimationClip ("Eat", 1, false));
		Animated ("Cock", -4, 1, null, new tk2dSpriteAnimationClip ("Crow", 1, false));
		Sprite ("Stick", -6, -0.5f);
		// Cow5 gets two clips in this order, so a Play call without a name starts the first one,
		// Idle.
		Animated ("Cow5", 3, -1.5f, null, new tk2dSpriteAnimationClip ("Idle", 1, false), new tk2dSpriteAnimationClip ("FirstCow", 1, false));
		Sprite ("Char", 2, -0.81f);
		Sprite ("Text1", -2.02f, 5.54f);
		Sound ("CowSound");
		Animated ("Door", 1.5f, -1, null, new tk2dSpriteAnimationClip ("Open", 1, true));
		// Cow1 to Cow3 all start at the same spot by the door.
		for (int i = 1; i <= 3; i++) {
			Animated ("Cow" + i, 1.5f, -1.33f, null, new tk2dSpriteAnimationClip ("Walk", 1, false));
		}
	}

	static void Milking () {
		GameObject milkStory = Thing ("MilkStory", 0, 0);
		milkStory.AddComponent<MilkStory> ();
		Thing ("tk2dCamera", 0, 0);
		Sound ("SingleCow");
		Sound ("TaskSound");
		Sound ("StartSount");
		Sound ("TruckSound");
		// The two added names give sprite ids 0 and 1 something to switch between, and Show
		// reports the name at the current id.
		Animated ("Char", -3, 0.08f, null, new tk2dSpriteAnimationClip ("Walk", 1, false)).GetComponent<tk2dSprite> ().Collection.spriteNames.AddRange (new[] { "charctr1", "charctr(2)1" });
		Animated ("Char2", -13, -0.29f, null, new tk2dSpriteAnimationClip ("Walk", 1, false)).GetComponent<tk2dSprite> ().Collection.spriteNames.AddRange (new[] { "charct2", "charct1" });
		Sprite ("Text2", 2.4f, 1.5f).transform.localRotation = Quaternion.Euler (0, 90, 0);
		Sprite ("Text3", -8, 1.5f).transform.localRotation = Quaternion.Euler (0, 90, 0);
		Animated ("Cow", -2.5f, -0.5f, null, new tk2dSpriteAnimationClip ("Milk", 1, false));
		Sprite ("CowMilk", -2.6f, -0.9f);
		Sprite ("Arrow", 0, 3);
		Sprite ("MilkPipe1", -1.96f, -1.84f);
		Sprite ("MilkPipe2", -2.28f, -1.88f);
		Sprite ("MilkPipe3", -2.67f, -1.9f);
		Sprite ("MilkPipe4", -3.22f, -1.92f);
		Particles ("TaskParticle", 0, 0, null);
		GameObject truck = Thing ("Truck", -9.54f, -0.2f);
		// The locks are children of the truck, so they move with it; Lock1 sits at world x -5.9.
		Button ("Lock1", 3.64f, 2.08f, truck, milkStory, "lock1Open");
		Button ("Lock2", -4.36f, 2.08f, truck, milkStory, "lock2Open");
		// Each lock front holds Truckclose as id 0 and Truckopen as id 1.
		foreach (GameObject front in new[] { Sprite ("Lock1Front", 3.64f, 1.7f, truck), Sprite ("Lock2Front", -4.36f, 1.7f, truck) }) {
			front.GetComponent<tk2dSprite> ().Collection.spriteNames.AddRange (new[] { "Truckclose", "Truckopen" });
		}
		Sprite ("TruckNet", 2.248501f, 1.217701f, truck);
		Sprite ("Tyre1", -2.5f, -1.5f, truck);
		Sprite ("Tyre2", 2.5f, -1.5f, truck);
		// The bottles are not parented to the truck, so they stay put when it moves.
		for (int i = 1; i <= 3; i++) {
			Sprite ("Bottle" + i, -3, -1.32f);
		}
		Particles ("SmokeParticle", -4, -1, null);
	}

	static void Drive () {
		Thing ("SecondMilk", 0, 0).AddComponent<SecondMilk> ();
		Thing ("tk2dCamera", 0, 0);
		Sound ("TruckSound");
		GameObject truck = Thing ("Truck", -8, -1.85f);
		// The truck gets a 2 by 1 collider and a CollisionScript, and the cracks below get
		// colliders too.
		truck.AddComponent<Collider2D> ().size = new Vector2 (2, 1);
		truck.AddComponent<CollisionScript> ();
		Sprite ("Tyre1", -0.8f, -0.5f, truck);
		Sprite ("Tyre2", 0.8f, -0.5f, truck);
		Particles ("DustParticle", -1.2f, -0.6f, truck);
		Particles ("SmokeParticle", -1.3f, 0, truck);
		// Cracks are spaced 1.1 units apart, from crack1 at x -4.4 to crack11 at x 6.6, and each
		// has a 0.5 square collider.
		for (int i = 1; i <= 11; i++) {
			Sprite ("crack" + i, -5.5f + 1.1f * i, -1.85f).AddComponent<Collider2D> ().size = new Vector2 (0.5f, 0.5f);
		}
		// Particles are spaced 0.55 units apart, from -4.4 to 6.05, so each odd-numbered one sits
		// on a crack; crackParticle3 at -3.3 matches crack2.
		for (int i = 1; i <= 20; i++) {
			Particles ("crackParticle" + i, -5.5f + 0.55f * (i + 1), -1.85f, null);
		}
	}

	static void Factory () {
		// global:: is needed because inside Levels the name Factory means this method, not the
		// component type.
		Thing ("Factory", 0, 0).AddComponent<global::Factory> ();
		Sprite ("Arrow", 0, 0);
		for (int i = 1; i <= 2; i++) {
			// Both bowls start at the same spot, and each holds its butter and its second bowl
			// sprite at its own origin.
			GameObject bowl = Sprite ("Bowl" + i, 10.05f, 7.39f);
			Sprite ("Butter" + i, 0, 0, bowl);
			Sprite ("Bowl(" + i + ")2nd", 0, 0, bowl);
		}
		GameObject belt = Thing ("Belt", 18.94f, 0);
		// With the belt at x 18.94, these local x values put MilkBottle2 at world x 20.12, the
		// spot where Factory points the arrow and lines up each next bottle.
		float[] places = { -0.82f, 1.18f, -3.22f, -5.21f };
		for (int i = 1; i <= 4; i++) {
			// The inner call returns the bottle, so each Milk sprite becomes its child at the
			// bottle's origin and moves with it.
			Sprite ("Milk" + i, 0, 0, Sprite ("MilkBottle" + i, places[i - 1], 0.35f, belt));
		}
		Sprite ("MilkBox5", 24.51f, -0.26f);
		Sprite ("MilkBox4", 25.45f, -1.44f);
		Sprite ("MilkBox3", 23.72f, -0.2f);
		Sprite ("MilkBox2", 22, 0.1f);
		Sprite ("MilkBox1", 21.96f, -1.06f);
	}

	static void Final () {
		GameObject finalScene = Thing ("FinalScene", 0, 0);
		finalScene.AddComponent<FinalScene> ();
		Thing ("tk2dCamera", 18, 0);
		Sound ("TruckSound");
		Sound ("SceneSound");
		Sprite ("Man", 35.5f, -1);
		GameObject truck = Thing ("Truck", 20, -1.6f);
		Sprite ("Tyre1", -0.8f, -0.5f, truck);
		Sprite ("Tyre2", 0.8f, -0.5f, truck);
		Particles ("SceneParticle", 32.6f, 1, null);
		// These buttons have no parent and send their action to FinalScene.
		Button ("HomeBtn", 30.46f, -6, null, finalScene, "homeBtn");
		Button ("ReplayBtn", 32.09f, -6, null, finalScene, "replayBtn");
		Button ("RateBtn", 33.83f, -6, null, finalScene, "rateBtn");
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to it; with no parent they
	/// are world coordinates.
	/// </summary>
	static GameObject Thing (string name, float x, float y, GameObject parent = null) {
		GameObject obj = new GameObject (name);
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector2 (x, y);
		return obj;
	}

	static GameObject Sprite (string name, float x, float y, GameObject parent = null) {
		GameObject obj = Thing (name, x, y, parent);
		obj.AddComponent<tk2dSprite> ();
		return obj;
	}

	static GameObject Animated (string name, float x, float y, GameObject parent, params tk2dSpriteAnimationClip[] clips) {
		GameObject obj = Sprite (name, x, y, parent);
		obj.AddComponent<tk2dSpriteAnimator> ().clips.AddRange (clips);
		return obj;
	}

	/// <summary>
	/// The BoxCollider is what Program's Drag checks for before it presses the object, and the
	/// tk2dButton then sends action to target.
	/// </summary>
	static GameObject Button (string name, float x, float y, GameObject parent, GameObject target, string action) {
		GameObject obj = Sprite (name, x, y, parent);
		obj.AddComponent<BoxCollider> ();
		tk2dButton button = obj.AddComponent<tk2dButton> ();
		button.targetObject = target;
		button.ActionDown = action;
		return obj;
	}

	static void Sound (string name) {
		Thing (name, 0, 0).AddComponent<AudioSource> ();
	}

	static void Particles (string name, float x, float y, GameObject parent) {
		GameObject obj = Thing (name, x, y, parent);
		obj.AddComponent<ParticleSystem> ();
		obj.AddComponent<Renderer> ();
	}
}
