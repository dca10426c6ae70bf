/*
 * Tilts the object 5 degrees, then rocks it endlessly between that tilt and -5 degrees z.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour {
	
	void Start () {
		gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(this.gameObject,iTween.Hash("z",-5f,"loopType",iTween.LoopType.pingPong,"speed",45f,"easeType",iTween.EaseType.linear));
	}
	
	void Update () {
	
	}
}
