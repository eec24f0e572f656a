using UnityEngine;

public class SoundTrigger : MonoBehaviour {

	public bool OneShot;

	public bool Activated;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Plays every time the player enters while OneShot is set; Activated stays true after.
			if(OneShot){audio.Play();}


			Activated = true;

		}
	}
}
