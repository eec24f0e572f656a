using UnityEngine;

public class ButtonGlassCase : MonoBehaviour 
{
	public bool pressed;
	public Material UnpressedMat;
	public Material PressedMat;
	public AudioClip PressSound;
	public AudioClip BallRelease;
	bool PlayerInRange;
	
	// Use this for initialization
	void Start () 
	{
		renderer.material = UnpressedMat;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Checking pressed makes the button work once, so both sounds play only once.
		if(PlayerInRange == true && Input.GetKeyDown(KeyCode.E) && pressed != true)
		{
			pressed = true;
			renderer.material = PressedMat;
			audio.PlayOneShot(PressSound);
			audio.PlayOneShot(BallRelease);
		}
		if(pressed == true)
		{
			GameObject glassCase = GameObject.Find("GlassCase");
			// Rises 2.5 a second (0.05 a frame at 50 frames a second) until y reaches 12; it stands still while paused.
			if(glassCase.transform.position.y<12)
			{
				glassCase.transform.position = new Vector3(glassCase.transform.position.x,glassCase.transform.position.y+2.5f*Time.deltaTime,glassCase.transform.position.z);
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			PlayerInRange = true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			PlayerInRange = false;
			
		}
	}
}
