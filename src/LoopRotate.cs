/*
 * Sets its object spinning about z, repeating forever at a constant speed.
 */
using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.RotateTo(this.gameObject,iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",200f,"easeType",iTween.EaseType.linear));
	}
	
}
