// iTween: a small working replacement of the iTween tweening plug-in, written from the game's calls.
// Each call adds an iTween behaviour to the object that moves, scales, turns or shakes it over game time,
// and sends its onstart and oncomplete messages.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutSine, easeOutQuad, easeOutElastic, easeInElastic, easeOutBounce, easeInBounce }
	public enum LoopType { none, loop, pingPong }

	static int tweens;
	int order = tweens++;
	string kind;
	Hashtable args;
	float elapsed, time, delay;
	bool running;
	Vector3 from, to, applied;

	// The keys are read without regard to case.
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (System.StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }
	public static void ShakePosition (GameObject target, Hashtable args) { Launch (target, "shake", args); }

	public static void Stop (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) {
			Destroy (tween);
		}
	}

	static void Launch (GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.time = tween.Number ("time", 1f);
		tween.delay = tween.Number ("delay", 0f);
	}

	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < delay - 0.0001f) {
			return;
		}
		if (!running) {
			Begin ();
		}
		float phase = time > 0 ? (elapsed - delay) / time : 1f;
		LoopType loop = args.Contains ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		bool done = loop == LoopType.none && phase >= 1 - 0.0001f;
		if (done) {
			phase = 1;
		} else if (loop == LoopType.loop) {
			phase %= 1;
		} else if (loop == LoopType.pingPong) {
			phase %= 2;
			phase = phase > 1 ? 2 - phase : phase;
		}
		// Only the change is applied, so that tweens of other kinds on the object still carry it.
		Vector3 value = kind == "shake" ? Shake (phase) : from + (to - from) * Ease (phase);
		Set (Get () + value - applied);
		applied = value;
		if (done) {
			Destroy (this);
			Message ("oncomplete");
		}
	}

	// Start values are read when the tween starts, after its delay.
	void Begin () {
		running = true;
		foreach (iTween older in gameObject.GetComponents<iTween> ()) {
			if (older.kind == kind && older.order < order) {
				Destroy (older);
			}
		}
		if (kind == "shake") {
			to = (Vector3)args["amount"];
		} else {
			from = to = Get ();
			if (args.Contains ("position")) {
				to = (Vector3)args["position"];
			}
			to = new Vector3 (Number ("x", to.x), Number ("y", to.y), Number ("z", to.z));
			if (args.Contains ("speed")) {
				time = (to - from).magnitude / Number ("speed", 1f);
			}
		}
		applied = from;
		Message ("onstart");
	}

	Vector3 Shake (float phase) {
		// This stub shakes at the full amount until the end, unlike iTween, whose shake dies down
		// as the tween runs.
		return phase < 1 ? new Vector3 (Random.Range (-to.x, to.x), Random.Range (-to.y, to.y), Random.Range (-to.z, to.z)) : new Vector3 (0, 0, 0);
	}

	float Ease (float p) {
		switch (args.Contains ("easetype") ? (EaseType)args["easetype"] : EaseType.linear) {
		case EaseType.easeOutSine:
			return (float)System.Math.Sin (p * System.Math.PI / 2);
		case EaseType.easeOutQuad:
			return p * (2 - p);
		case EaseType.easeOutElastic:
			return p <= 0 || p >= 1 ? p : (float)(System.Math.Pow (2, -10 * p) * System.Math.Sin ((p * 10 - 0.75) * 2 * System.Math.PI / 3) + 1);
		case EaseType.easeInElastic:
			return p <= 0 || p >= 1 ? p : (float)(-System.Math.Pow (2, 10 * p - 10) * System.Math.Sin ((p * 10 - 10.75) * 2 * System.Math.PI / 3));
		case EaseType.easeOutBounce:
			return Bounce (p);
		case EaseType.easeInBounce:
			return 1 - Bounce (1 - p);
		default:
			return p;
		}
	}

	static float Bounce (float p) {
		if (p < 1 / 2.75f) {
			return 7.5625f * p * p;
		} else if (p < 2 / 2.75f) {
			p -= 1.5f / 2.75f;
			return 7.5625f * p * p + 0.75f;
		} else if (p < 2.5f / 2.75f) {
			p -= 2.25f / 2.75f;
			return 7.5625f * p * p + 0.9375f;
		}
		p -= 2.625f / 2.75f;
		return 7.5625f * p * p + 0.984375f;
	}

	bool Local () {
		return kind == "move" && args.Contains ("islocal") && (bool)args["islocal"];
	}

	Vector3 Get () {
		if (kind == "scale") {
			return transform.localScale;
		} else if (kind == "rotate") {
			return transform.localRotation.eulerAngles;
		}
		return Local () ? transform.localPosition : transform.position;
	}

	void Set (Vector3 value) {
		if (kind == "scale") {
			transform.localScale = value;
		} else if (kind == "rotate") {
			transform.localRotation = Quaternion.Euler (value.x, value.y, value.z);
		} else if (Local ()) {
			transform.localPosition = value;
		} else {
			transform.position = value;
		}
	}

	void Message (string key) {
		if (args.Contains (key)) {
			GameObject target = args.Contains (key + "target") ? (GameObject)args[key + "target"] : gameObject;
			target.SendMessage ((string)args[key]);
		}
	}

	float Number (string key, float otherwise) {
		return args.Contains (key) ? System.Convert.ToSingle (args[key]) : otherwise;
	}
}
