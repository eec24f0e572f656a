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
			timer += Time.deltaTime;
			if(transform.position.y < MaxHeight)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y+UpSpeed*Time.deltaTime,transform.position.z);
			}
			
		}
		else
		{
			if(transform.position.y > NormalHight)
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
