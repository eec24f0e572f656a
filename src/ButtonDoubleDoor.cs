/*
 * One of two buttons for the object named "DDoor": pressing E in range marks it pressed and sets
 * that door's left or right flag, chosen by IsLeft.
 */
using UnityEngine;

public class ButtonDoubleDoor : MonoBehaviour 
{
	public bool pressed;
	public Material UnpressedMat;
	public Material PressedMat;
	public AudioClip PressSound;
	public bool IsLeft;
	bool PlayerInRange;
	
	// Use this for initialization
	void Start () 
	{
		renderer.material = UnpressedMat;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(PlayerInRange == true && Input.GetKeyDown(KeyCode.E))
		{
			pressed = true;
			renderer.material = PressedMat;
			audio.PlayOneShot(PressSound);
		}
		// pressed is never cleared here, so after one press the flag is set again every frame.
		if(pressed == true)
		{
			GameObject DDoor = GameObject.Find("DDoor");
			if(IsLeft)
			{
				DDoor.GetComponent<DoubleLockDoor>().leftOpen = true;
			}
			else
			{
				DDoor.GetComponent<DoubleLockDoor>().rightOpen = true;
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
