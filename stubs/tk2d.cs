// 2D Toolkit (tk2d): a small working replacement of the plug-in's sprite, sprite animator and button,
// written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData {
	public List<string> spriteNames = new List<string> ();

	public int GetSpriteIdByName (string name) {
		return spriteNames.IndexOf (name);
	}
}

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	public int spriteId;
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData ();

	public void SetSprite (int newSpriteId) {
		spriteId = newSpriteId;
		// This stub only stores the id and logs the sprite's name, unlike tk2d, which also changes
		// the sprite drawn.
		Debug.Log ("sprite " + name + " " + Collection.spriteNames[spriteId]);
	}
}

public class tk2dSpriteAnimationClip {
	public string name;
	public float length;
	public bool once;

	public tk2dSpriteAnimationClip (string name, float length, bool once) {
		this.name = name;
		this.length = length;
		this.once = once;
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip> ();
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip playing;
	float clipTime;

	public void Play () {
		Play (clips[0].name);
	}

	public void Play (string name) {
		playing = clips.Find (clip => clip.name == name);
		clipTime = 0;
	}

	void Update () {
		if (playing != null && playing.once && (clipTime += Time.deltaTime) >= playing.length - 0.0001f) {
			tk2dSpriteAnimationClip ended = playing;
			playing = null;
			if (AnimationCompleted != null) {
				AnimationCompleted (this, ended);
			}
		}
	}
}

public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string ActionDown;

	void OnMouseDown () {
		if (enabled) {
			targetObject.SendMessage (ActionDown);
		}
	}
}
