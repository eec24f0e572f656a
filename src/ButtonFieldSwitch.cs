/*
 * Pressing E while the player is in this button's trigger swaps the world positions of Field1 and
 * Field2 and plays a sound.
 */
using UnityEngine;

public class ButtonFieldSwitch : MonoBehaviour 
{
	public Material UnpressedMat;
	public AudioClip PressSound;
	public GameObject Field1;
	public GameObject Field2;
	private Vector3 f1pos;
	private Vector3 f2pos;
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
			audio.PlayOneShot(PressSound);
			// Both positions are read before either is written, so each field lands where the
			// other was; another press swaps them back.
			f1pos = Field1.transform.position;
			f2pos = Field2.transform.position;
			Field1.transform.position = f2pos;
			Field2.transform.position = f1pos;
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
