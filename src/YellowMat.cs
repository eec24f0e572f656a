using UnityEngine;

public class YellowMat : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject bullet = GameObject.Find("bullet");
		// The bullet passes through this object's collider; requires a scene object named "bullet"
		// with a Rigidbody.
		Physics.IgnoreCollision(collider, bullet.rigidbody.collider);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
