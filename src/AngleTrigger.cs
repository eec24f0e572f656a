using UnityEngine;

public class AngleTrigger : MonoBehaviour 
{
	public float angle = 15;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			GameObject player = GameObject.Find("Player");
			// The new limit stays after the player leaves; nothing here restores it.
			player.GetComponent<FirstPersonController>().maxAngle = angle;
		}
	}
}
