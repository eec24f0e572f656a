/*
 * Holding L while pressing a number key from 0 to 5 loads the scene with that build index.
 */
using UnityEngine;

public class Cheat : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// GetKey holds while L is down and GetKeyDown fires only on the digit's first frame, so
		// each press loads once.
		if(Input.GetKey(KeyCode.L) && Input.GetKeyDown(KeyCode.Alpha0))
		{Application.LoadLevel(0);}
		if(Input.GetKey(KeyCode.L) && Input.GetKeyDown(KeyCode.Alpha1))
		{Application.LoadLevel(1);}
		if(Input.GetKey(KeyCode.L) && Input.GetKeyDown(KeyCode.Alpha2))
		{Application.LoadLevel(2);}
		if(Input.GetKey(KeyCode.L) && Input.GetKeyDown(KeyCode.Alpha3))
		{Application.LoadLevel(3);}
		if(Input.GetKey(KeyCode.L) && Input.GetKeyDown(KeyCode.Alpha4))
		{Application.LoadLevel(4);}
		if(Input.GetKey(KeyCode.L) && Input.GetKeyDown(KeyCode.Alpha5))
		{Application.LoadLevel(5);}
	}
}
