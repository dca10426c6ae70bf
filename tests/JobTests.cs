using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job played from the example's levels, as a player would, with the mistakes a player makes.
public class JobTests {
	const string Milking = "wait 7\ndrag MilkPipe1 -2.3 -0.9\ndrag MilkPipe2 -2.55 -0.95\ndrag MilkPipe3 -2.82 -0.95\ndrag MilkPipe4 -2.95 -0.85\nwait 13\n";
	const string Loading = "tap Lock1\ntap Lock2\nwait 1.5\ndrag Bottle1 -10 0.85\nwait 1\ndrag Bottle2 -8.6 0.85\nwait 1\ndrag Bottle3 -7.06 0.85\nwait 1\ntap Lock1\ntap Lock2\n";

	// Makes the level afresh, as at the game's start, and plays no frame yet.
	static void Start (int level, bool firstTime = true) {
		UnityEngine.Object.Destroy (GameObject.Find ("MainBgSound"));
		GameManager.Instance.b_IsFirstTime = !firstTime;
		GameManager.Instance.b_ExitDialogEnable = false;
		PlayerLoop.makeLevel = Levels.Make;
		PlayerLoop.Load (level);
	}

	// What the player sees and hears while the commands are played.
	static string Run (string commands) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Program.Run (new StringReader (commands));
		return output.ToString ().Replace ("\r", "");
	}

	static Vector3 At (string name) {
		return GameObject.Find (name).transform.position;
	}

	static void Near (float expected, float actual) {
		Assert.InRange (actual, expected - 0.01f, expected + 0.01f);
	}

	[Fact]
	public void FirstStartPlaysTheLogoThenTheMenu () {
		Start (0);
		string seen = Run ("wait 1");
		Assert.Equal ("sound MainBgSound\n", seen);
		Near (1, GameObject.Find ("Kids").transform.localScale.x);
		Near (12, At ("MainMenu").x);
		seen = Run ("wait 13");
		Near (1, GameObject.Find ("Studio").transform.localScale.x);
		Near (0, At ("MainMenu").x);
		Near (1.21f, At ("Title").y);
		Near (-1.42f, At ("PlayBtn").y);
		Near (-1.74f, At ("MoreBtn").y);
		Assert.True (GameObject.Find ("MainBgSound").GetComponent<AudioSource> ().isPlaying);
		Assert.DoesNotContain ("error", seen);
	}

	[Fact]
	public void MenuButtonsPlayRateAndMore () {
		Start (0, false);
		GameManager.Instance.b_ExitDialogEnable = true;
		Assert.Equal ("sound MainBgSound\nads: RateUs\nads: LoadMoreFun\n", Run ("wait 9\ntap RateBtn\ntap MoreBtn\ntap PlayBtn\nwait 0.1"));
		GameManager.Instance.b_ExitDialogEnable = false;
		Assert.Equal ("level 1\n", Run ("tap PlayBtn"));
	}

	[Fact]
	public void HomeShowsTheMenuAtOnceWithTheSameMusic () {
		Start (0);
		Run ("wait 1");
		Application.LoadLevel (5);
		string seen = Run ("wait 14\ntap HomeBtn\nwait 0.1");
		Assert.EndsWith ("level 0\n", seen);
		Assert.DoesNotContain ("MainBgSound", seen);
		Near (0, At ("MainMenu").x);
		Near (0, GameObject.Find ("Kids").transform.localScale.x);
		Assert.True (GameObject.Find ("MainBgSound").GetComponent<AudioSource> ().isPlaying);
		UnityEngine.Object.Destroy (GameObject.Find ("MainBgSound"));
		Assert.Null (GameObject.Find ("MainBgSound"));
	}

	[Fact]
	public void TheStoryPlaysByItselfToTheMilking () {
		Start (1);
		string seen = Run ("wait 20\nshow Cow3\nwait 3");
		Assert.Contains ("sound CowSound\n", seen);
		Assert.Contains ("Cow3 at (15.7, -1.33)", seen);
		Assert.EndsWith ("NextScene\nads: ShowAdmobInterstitial\nlevel 2\nsound SingleCow\n", seen);
	}

	[Fact]
	public void MilkingAndLoadingSendTheTruckToTheDrive () {
		Start (2);
		string seen = Run (Milking);
		Assert.Equal (4, seen.Split ("particles TaskParticle").Length - 1);
		Assert.Contains ("sprite Char charctr(2)1\n", seen);
		Assert.Contains ("sprite Char2 charct1\n", seen);
		Near (-5.38f, At ("Arrow").x);
		Near (180, GameObject.Find ("Arrow").transform.localRotation.eulerAngles.y);
		Run ("wait 0.2");
		Assert.InRange (At ("Arrow").x, -5.58f, -5.39f);
		seen = Run (Loading + "wait 7.5");
		Assert.Contains ("sprite Lock1Front Truckopen\nsprite Lock2Front Truckopen\n", seen);
		Assert.Contains ("ehti\nsprite Lock1Front Truckclose\nsprite Lock2Front Truckclose\n", seen);
		Assert.Contains ("sound TruckSound\n", seen);
		Assert.NotEqual (0, GameObject.Find ("Tyre1").transform.localRotation.eulerAngles.z);
		Assert.True (At ("Bottle1").x < -10.5f);
		Assert.Equal ("ads: InitializeAdmobInterstitial\nlevel 3\nsound TruckSound\nparticles DustParticle\nparticles SmokeParticle\n", Run ("wait 3"));
	}

	[Fact]
	public void AMissedPipeOrAnEarlyLockChangesNothingAndEscapeGoesBack () {
		Start (2);
		Run ("wait 7\ndrag MilkPipe1 -1 -1.5");
		Near (-1.96f, At ("MilkPipe1").x);
		Near (-1.754f, At ("Arrow").x);
		Assert.Equal (1, GameObject.Find ("Arrow").GetComponent<tk2dSprite> ().color.a);
		Assert.Equal ("MilkPipe2 has no BoxCollider to touch\n", Run ("tap Lock1\ndrag MilkPipe2 -2.55 -0.95"));
		Assert.Equal ("ads: InitializeAdmobInterstitial\nlevel 1\n", Run ("key Escape"));
	}

	[Fact]
	public void TheDriveBreaksEachCrackOnTheWayToTheFactory () {
		Start (3);
		string seen = Run ("wait 6.1");
		for (int i = 1; i <= 20; i++) {
			Assert.Contains ("particles crackParticle" + i + "\n", seen);
		}
		Assert.Null (GameObject.Find ("crack11"));
		Assert.EndsWith ("level 4\n", seen);
		Start (3);
		Assert.Equal ("level 2\n", Run ("key Escape").Split ("particles SmokeParticle\n").Last ());
	}

	[Fact]
	public void TheFactoryFillsTheBottlesAndCratesToTheEnd () {
		Start (4);
		Run ("wait 0.1\ndrag Bowl1 0 0");
		Near (10.05f, At ("Bowl1").x);
		Near (7.39f, At ("Bowl1").y);
		Near (9.95f, At ("Arrow").x);
		string seen = Run ("drag Bowl1 12 6.1\ndrag Bowl2 15.4 6.1\ndrag MilkBottle2 22 0.5\nwait 1\ndrag MilkBottle1 22 0.5\nwait 1\ndrag MilkBottle3 22 0.5\nwait 1\ndrag MilkBottle4 22 0.5");
		Near (21.49f, At ("MilkBottle2").x);
		Near (21.82f, At ("MilkBottle1").x);
		Near (22.59f, At ("MilkBottle4").x);
		Near (24.5f, At ("Arrow").x);
		seen += Run ("drag MilkBox5 29 1\ndrag MilkBox4 29 1");
		Near (23.72f, At ("Arrow").x);
		seen += Run ("drag MilkBox3 20 -3");
		Near (23.72f, At ("Arrow").x);
		seen += Run ("drag MilkBox3 29 1\ndrag MilkBox2 29 1\ndrag MilkBox1 29 1");
		Assert.DoesNotContain ("has no BoxCollider", seen);
		Assert.EndsWith ("level 5\nsound TruckSound\nads: ShowChartboost\n", seen.Replace ("firstMIlk\n", ""));
	}

	[Fact]
	public void TheEndLeadsToRatingOrAReplay () {
		Start (5);
		string seen = Run ("wait 14");
		Assert.Contains ("sound TruckSound stops\nparticles SceneParticle\nsound SceneSound\n", seen);
		Near (1.56f, At ("ReplayBtn").y);
		Assert.Equal ("ads: RateUs\nlevel 1\n", Run ("tap RateBtn\ntap ReplayBtn"));
	}

	[Fact]
	public void TheEffectsMoveTheirObjects () {
		Start (0, false);
		float[] turns = new float[30], scales = new float[30], alphas = new float[30];
		for (int i = 0; i < 30; i++) {
			Run ("wait 0.1");
			turns[i] = GameObject.Find ("PlayBtn").transform.localRotation.eulerAngles.z;
			scales[i] = GameObject.Find ("RateBtn").transform.localScale.x;
			alphas[i] = GameObject.Find ("MoreBtn").GetComponent<tk2dSprite> ().color.a;
		}
		Assert.True (turns.Min () < -4 && turns.Max () > 4);
		Assert.True (scales.Min () < 0.99f && scales.Max () > 0.99f);
		Assert.Contains (0, alphas);
		Assert.Contains (1, alphas);
		Start (4);
		Run ("wait 0.3");
		Assert.InRange (At ("Arrow").y, 8.33f, 8.52f);
	}

	[Fact]
	public void DragTellsItsListenersOfThePress () {
		Start (2);
		Run ("wait 7");
		Drag drag = GameObject.Find ("MilkPipe1").GetComponent<Drag> ();
		int down = 0, moves = 0, up = 0;
		drag.ActionDownEvent += () => down++;
		drag.ActionMoveEvent += () => moves++;
		drag.ActionUpEvent += () => up++;
		Run ("drag MilkPipe1 -1 -1.5");
		Assert.Equal ((1, 6, 1), (down, moves, up));
	}

	[Fact]
	public void ANameThatIsNotThereChangesNothing () {
		Start (0);
		Assert.Equal ("no Nobody here\nKids has no BoxCollider to touch\n", Run ("tap Nobody\ndrag Kids 0 0"));
	}
}
