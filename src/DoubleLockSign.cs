using UnityEngine;

public class DoubleLockSign : MonoBehaviour 
{
	private bool left = false;
	private bool right = false;
	public Material Dboth;
	public Material Dleft;
	public Material Dright;
	public Material Dnone;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		// Reads DDoor's flags each physics step, so an object named DDoor must exist.
		GameObject DDoor = GameObject.Find("DDoor");
		right = DDoor.GetComponent<DoubleLockDoor>().rightOpen;
		left = DDoor.GetComponent<DoubleLockDoor>().leftOpen;
		// The sign names the lock still closed: left open shows Dright, and right open shows
		// Dleft.
		if(right == false && left == false)
		{
			renderer.material = Dboth;
		}
		else if(right == false && left == true)//one to the right
		{
			renderer.material = Dright;
		}
		else if(right == true && left == false)//one to the left
		{
			renderer.material = Dleft;
		}
		else
		{
			 renderer.material = Dnone;
		}
	}
}
