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
			Vector3 posCase = glassCase.transform.position;
			// Rises 0.05 per frame until y reaches 12; the step isn't scaled by deltaTime, so the
			// speed follows the frame rate.
			if(posCase.y<12)
			{
				glassCase.transform.position = new Vector3(glassCase.transform.position.x,glassCase.transform.position.y+.05f,glassCase.transform.position.z);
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
