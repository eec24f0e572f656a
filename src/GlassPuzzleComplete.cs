/*
 * The first time the player enters this trigger, it mutes the audio on Kill1 and Kill2 where
 * assigned and plays one sound; Activated blocks repeats.
 */
using UnityEngine;

public class GlassPuzzleComplete : MonoBehaviour 
{
	public bool Activated = false;
	public AudioClip oneShotSound;
	public GameObject Kill1;
	public GameObject Kill2;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			if(!Activated)
			{
				if(Kill1)
					Kill1.audio.mute = true;
				if(Kill2)
					Kill2.audio.mute = true;
				audio.PlayOneShot(oneShotSound);
				Activated = true;
			}
		}
	}
}
