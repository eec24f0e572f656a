/*
 * A timed button that raises two doors, found by name each physics step, for a fixed time and then
 * lets them sink back. Update only records the E press; FixedUpdate applies it, starts the ticking
 * sound, counts the timer and lifts both doors while pressed. An optional second button with this
 * script is disabled and shown pressed for the duration, so neither can restart the other, then
 * re-enabled.
 */
using UnityEngine;

public class ButtonTimedDoor1 : MonoBehaviour 
{
	public bool pressed;
	public Material UnpressedMat;
	public Material PressedMat;
	public AudioClip PressSound;
	public AudioClip doorFall;
	public AudioSource TicToc;
	bool PlayerInRange;
	public string DoorName1;
	public string DoorName2;
	public float timer;
	public float duration = 10;
	public float MaxHeight = 16.6f;
	public float NormalHeight = 6.5f;
	public float UpSpeed = .5f;
	public bool hasSecondBtn;
	public string SecondBtnName;
	bool doorUp;
	bool ePressed;
	
	// Use this for initialization
	void Start () 
	{
		renderer.material = UnpressedMat;
	}
	
	// Update is called once per frame; E is read here, as a key-down lasts one frame, and used in the next physics step
	void Update () 
	{
		if(PlayerInRange == true && Input.GetKeyDown(KeyCode.E))
		{
			ePressed = true;
		}
	}
	
	void FixedUpdate () 
	{
		GameObject D1 = GameObject.Find(DoorName1);
		GameObject D2 = GameObject.Find(DoorName2);
		if(ePressed)
		{
			ePressed = false;
			pressed = true;
			renderer.material = PressedMat;
			audio.PlayOneShot(PressSound);
			TicToc.Play();
			doorUp = true;
			if(hasSecondBtn)
			{
				GameObject btn = GameObject.Find(SecondBtnName);
				btn.GetComponent<ButtonTimedDoor1>().enabled = false;
				btn.renderer.material = PressedMat;
			}
		}
		if(pressed == true)
		{
			// The timer grows by 0.5 per physics step, so with duration 10 the doors stay open for
			// 21 steps (10.5 > 10).
			timer += .5f;
			
			// Only Door1's height is checked, so Door2 moves by UpSpeed in step with it rather
			// than to its own limit.
			if(D1.transform.position.y < MaxHeight)
			{
				D1.transform.position = new Vector3(D1.transform.position.x,D1.transform.position.y+UpSpeed,D1.transform.position.z);
				D2.transform.position = new Vector3(D2.transform.position.x,D2.transform.position.y+UpSpeed,D2.transform.position.z);
			}
			if(timer > duration)
			{
				pressed = false;
				renderer.material = UnpressedMat;
				TicToc.Stop();
				timer = 0;
				if(hasSecondBtn)
				{
					GameObject btn = GameObject.Find(SecondBtnName);
					btn.GetComponent<ButtonTimedDoor1>().enabled = true;
					btn.renderer.material = UnpressedMat;
				}
			}
			
		}
		else
		{
			if(D1.transform.position.y > NormalHeight)
			{
				D1.transform.position = new Vector3(D1.transform.position.x,D1.transform.position.y-UpSpeed,D1.transform.position.z);
				D2.transform.position = new Vector3(D2.transform.position.x,D2.transform.position.y-UpSpeed,D2.transform.position.z);
			}
			if(doorUp)
			{
				// doorFall plays once per opening, when Door1 gets back to NormalHeight.
				if(D1.transform.position.y <= NormalHeight)
				{
					audio.PlayOneShot(doorFall);
					doorUp = false;
				}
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
