using UnityEngine;

public class TimedDoor1 : MonoBehaviour 
{
	public bool Activated = false;
	public float timer = 0;
	public float MaxHeight;
	public float NormalHight;
	public float Duration = 10;
	public float UpSpeed = 2.5f;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Activated)
		{
			// The timer counts seconds and UpSpeed is units a second, so the door keeps its speed at any frame rate and stands still while paused.
			timer += 1*Time.deltaTime;
			Vector3 objPos = transform.position;
			if(objPos.y < MaxHeight)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y+UpSpeed*Time.deltaTime,transform.position.z);
			}
			
		}
		else
		{
			Vector3 objPos2 = transform.position;
			if(objPos2.y > NormalHight)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y -UpSpeed*Time.deltaTime,transform.position.z);
			}
			
		}
		// The timer only grows while active, so this ends an activation after Duration seconds.
		if(timer >= Duration)
		{
			Activated = false;
			timer = 0;
		}
	}
}
