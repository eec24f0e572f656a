/*
 * Pressing E in the player's trigger zone steps Field1 and Field2 through three materials and
 * matching tags read as Blue, Green or Red. fcolor records Field1's state, and Field2 takes the
 * color Field1 had before the press.
 */
using UnityEngine;

public class ButtonColorField : MonoBehaviour 
{
	public bool pressed;
	public Material UnpressedMat;
	public Material PressedMat;
	public AudioClip PressSound;
	public Material FColor1;
	public Material FColor2;
	public Material FColor3;
	bool PlayerInRange;
	private int fcolor = 1;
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
			audio.PlayOneShot(PressSound);
			
			GameObject field1 = GameObject.Find("Field1");
			GameObject field2 = GameObject.Find("Field2");
			if(fcolor == 1)
			{
				field1.renderer.material = FColor2;
				field1.tag = "Blue";
				fcolor = 2;
			}
			else if(fcolor == 2)
			{
				field1.renderer.material = FColor3;
				field1.tag = "Green";
				fcolor = 3;
			}
			else if(fcolor == 3)
			{
				field1.renderer.material = FColor1;
				field1.tag = "Red";
				fcolor = 1;
			}
			// Example: from fcolor 1 a press makes Field1 Blue and fcolor 2, so Field2 turns Red;
			// the two fields never share a color.
			if(fcolor == 3)
			{
				field2.renderer.material = FColor2;
				field2.tag = "Blue";
			}
			else if(fcolor == 1)
			{
				field2.renderer.material = FColor3;
				field2.tag = "Green";
			}
			else if(fcolor == 2)
			{
				field2.renderer.material = FColor1;
				field2.tag = "Red";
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
