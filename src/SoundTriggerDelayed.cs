using UnityEngine;

public class SoundTriggerDelayed : MonoBehaviour {
	
	public bool OneShot;
	public AudioClip oneShotSound;
	public float delay;
	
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
			// The clip plays at once, and the source's own clip starts after delay seconds.
			if(OneShot){audio.PlayOneShot(oneShotSound);audio.PlayDelayed(delay);}

			
			Activated = true;
			
		}
	}
}
