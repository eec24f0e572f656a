/*
 * Shows through its material which of its two locks are open; ButtonDoubleDoor sets the flags.
 */
using UnityEngine;

public class DoubleLockDoor : MonoBehaviour 
{
	public bool leftOpen = false;
	public bool rightOpen = false;
	public Material DoubleLockMat;
	public Material DoubleLockLeftMat;
	public Material DoubleLockRightMat;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(leftOpen == false && rightOpen == false)
		{
			renderer.material = DoubleLockMat;
		}
		else if(leftOpen == false && rightOpen == true)
		{
			renderer.material = DoubleLockRightMat;
		}
		else if(leftOpen == true && rightOpen == false)
		{
			renderer.material = DoubleLockLeftMat;
		}
		else
		{
			// With both open it hides and stops colliding so it can be passed; nothing here turns
			// them back on.
			collider.enabled = false;
			renderer.enabled = false;
		}
	}
}
