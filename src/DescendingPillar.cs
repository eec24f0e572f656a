using UnityEngine;

public class DescendingPillar : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		GameObject player = GameObject.Find("Player");
		if(player.GetComponent<FP_Shooting>().isEnabled)
		{
			// Sinks 0.05 per physics step while shooting is enabled, then stops below y -100.
			if(transform.position.y > -100)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y-.05f,transform.position.z);
			}
		}
	}
}
