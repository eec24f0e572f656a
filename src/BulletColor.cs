/*
 * Colors a physics projectile purple while inactive and green while active, and reacts to what it
 * touches. It turns active after resting on ground slowly enough, or at once in a "Green" trigger,
 * which keeps it active while moving; "Red" triggers burst it into particles and move it to limbo,
 * and "Blue" ones remove gravity and drag until its next collision.
 */
using UnityEngine;

public class BulletColor : MonoBehaviour 
{
	public Material purpleMat;
	public Material greenMat;
	public bool isActive;
	public bool groundCol;
	public AudioClip dissipate;
	public AudioClip BluePass;
	public AudioClip turnGreen;
	public int colTimer;
	public GameObject particlePrefab;
	public bool greenMatCol;
	public float velThreshold = .2f;
	Vector3 limbo = new Vector3(1000,0,1000);
	// Use this for initialization
	void Start () 
	{
		groundCol = false;
		isActive = false;
		GameObject player = GameObject.Find("Player");
		Physics.IgnoreCollision(rigidbody.collider, player.collider);
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(isActive == false)
		{
			renderer.material = purpleMat;
		}
		else
		{
			renderer.material = greenMat;
		}
		if(rigidbody.velocity.magnitude < velThreshold && groundCol == true && isActive == false)
		{
			isActive = true;
			audio.PlayOneShot(turnGreen);
		}
		else if(greenMatCol == false)
		{
			// Without a Green trigger, speeding back above velThreshold makes it inactive and
			// purple again.
			if(rigidbody.velocity.magnitude > velThreshold)
			{
				isActive = false;
			}
		}
	}
	void OnCollisionEnter(Collision col)
	{
		rigidbody.useGravity = true;
		rigidbody.drag = 1;
	}
	void OnCollisionStay(Collision col)
	{
		groundCol = false;
		colTimer += 1;
		// colTimer counts every stay callback and is not reset here, so ground only counts after
		// more than 50 contact steps in total.
		if(col.gameObject.tag == "Ground" && colTimer > 50)
		{
			groundCol = true;
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Green")
		{
			greenMatCol = true;
			isActive = true;
			audio.PlayOneShot(turnGreen);
		}
		if(col.gameObject.tag == "Red")
		{
			isActive = false;
			Instantiate(particlePrefab, transform.position, transform.rotation);
			transform.position = limbo;
			audio.PlayOneShot(dissipate);
		}
		if(col.gameObject.tag == "Blue")
		{
			rigidbody.useGravity = false;
			audio.PlayOneShot(BluePass);
			rigidbody.drag = 0;
		}
	}
}
