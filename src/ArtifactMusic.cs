using UnityEngine;

public class ArtifactMusic : MonoBehaviour 
{
	public AudioSource player1;
	public AudioSource player2;
	public AudioSource player3;
	public AudioSource player4;
	public AudioSource player5;
	private bool Viola = false;
	private bool Bass = false;
	private bool Cello = false;
	private bool Heart = false;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		//Referencing the Sound Trigger Game Objects to start Tracks.
		GameObject SoundTrig1 = GameObject.Find("SoundTrigger1");
		// These lookups run every physics step, so each trigger object must exist under exactly
		// these names or GetComponent below throws.
		GameObject SoundTrig2 = GameObject.Find("SoundTrigger2");
		GameObject SoundTrig3 = GameObject.Find("SoundTrigger3");
		GameObject SoundTrig4 = GameObject.Find("SoundTrigger4");
		
		//If the player reaches a sound trigger, its track plays, and it should only play one time.
		if(SoundTrig1.GetComponent<SoundTrigger>().Activated == true)
		{
			// Each flag lets its track start once; tracks are never stopped here, so later tracks
			// layer over earlier ones.
			if(Viola == false)
			{
				player2.Play();
				Viola = true;
			}
		}
		if(SoundTrig2.GetComponent<SoundTrigger>().Activated == true)
		{
			if(Bass == false)
			{
				player3.Play();
				Bass = true;
			}
		}
		if(SoundTrig3.GetComponent<SoundTrigger>().Activated == true)
		{
			if(Cello == false)
			{
				player4.Play();
				Cello = true;
			}
		}
		if(SoundTrig4.GetComponent<SoundTrigger>().Activated == true)
		{
			if(Heart == false)
			{
				player5.Play();
				Heart = true;
			}
		}
	}
}
