/*
 * Fires and recalls a single shared projectile, the scene object named "bullet", and teleports the
 * player to it. On Fire1 the bullet's BulletColor flags and physics settings are reset, it is
 * placed above the player and pushed along the camera's forward axis. On Fire2, if BulletColor
 * reports isActive, the bullet's position is stored and a two-phase camera VortexEffect sequence
 * starts; the player moves there when the angle peaks. greenFly and bulVel are read by
 * FirstPersonController, which carries the player at the bullet's velocity until the controller
 * hits something. Trigger contacts handle the artifact pickup and level exits.
 */
using UnityEngine;

public class FP_Shooting : MonoBehaviour {

	public bool isEnabled = true;

	public float bulletImpulse = 20.0f;
	
	public AudioClip shootAudio;
	public AudioClip teleportAudio;
	public AudioClip failAudio;
	public AudioClip getAudio;
	public AudioClip tremor;
	public bool greenFly;
	public Vector3 bulVel;
	/// <summary>
	/// Vortex phase: 0 idle, 1 while the VortexEffect angle eases up toward 600, 2 while it eases
	/// back toward 0.
	/// </summary>
	int vortex;
	float appearTimer;
	bool Teleport;

	Camera cam;

	Vector3 bulletOffset = new Vector3(0,1,0);
	Vector3 teleportOffset = new Vector3(0,1.1f,0);
	Vector3 limbo = new Vector3(1000,0,1000);
	Vector3 tp;
	Vector3 zero = new Vector3(0,0,0);
	// Use this for initialization
	void Start () {
		GameObject bullet = GameObject.Find("bullet");
		bullet.transform.position = limbo;
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pPos = transform.position;
		GameObject bullet = GameObject.Find("bullet");
		// The timer grows by 50 per frame and a shot resets it to 0 after this add, so the bullet
		// is hidden only on its launch frame: 0 is below 50 then, and it reads 50 the next frame.
		appearTimer += 50f;

		if(Input.GetButtonDown("Fire1") && isEnabled)
		{
		bullet.GetComponent<BulletColor>().groundCol = false;
		bullet.GetComponent<BulletColor>().colTimer = 0;
		bullet.GetComponent<BulletColor>().isActive = false;
		bullet.GetComponent<BulletColor>().greenMatCol = false;
		bullet.GetComponent<Rigidbody>().useGravity = true;
		bullet.GetComponent<Rigidbody>().drag = 1.5f;
		bullet.transform.position = pPos+bulletOffset;
		// Clearing the old velocity makes every launch start from rest, so each shot gets the same
		// speed change from the impulse.
		bullet.rigidbody.velocity = zero;
		bullet.rigidbody.AddForce(cam.transform.forward*bulletImpulse,ForceMode.Impulse);
		audio.PlayOneShot(shootAudio);
		appearTimer = 0f;}

		if(appearTimer>=50f)
		{bullet.renderer.enabled = true;}
		else
		{bullet.renderer.enabled = false;}

		if(Input.GetButtonDown("Fire2") && isEnabled)
		{
			if(bullet.GetComponent<BulletColor>().isActive)
			{
				audio.PlayOneShot(teleportAudio);
				vortex = 1;
				Teleport = true;
				// The target is captured now, while the teleport happens only once the vortex
				// angle peaks some frames later.
				tp = bullet.transform.position;
			}
			else{audio.PlayOneShot(failAudio);}
		}

		if(vortex == 1)
		{
			cam.GetComponent<VortexEffect>().angle = Mathf.Lerp(cam.GetComponent<VortexEffect>().angle, 600.0f, Time.deltaTime*25f);
		}
		// Crossing 590 while a teleport is pending moves the player, parks the bullet and switches
		// the vortex to its falling phase.
		if(cam.GetComponent<VortexEffect>().angle >= 590f && Teleport)
		{
			transform.position = tp+teleportOffset;
			// The velocity is captured only for a bullet that reports greenMatCol and has gravity
			// turned off.
			if(bullet.GetComponent<BulletColor>().greenMatCol && !bullet.rigidbody.useGravity)
			{
				greenFly = true;
				bulVel = bullet.rigidbody.velocity;
			}
			bullet.transform.position = limbo;
			bullet.GetComponent<BulletColor>().groundCol = false;
			bullet.GetComponent<BulletColor>().isActive = false;
			vortex = 2;
			Teleport = false;
		}
		if(vortex == 2)
		{
			cam.GetComponent<VortexEffect>().angle = Mathf.Lerp(cam.GetComponent<VortexEffect>().angle, 0.0f, Time.deltaTime*25f);
		}
		// This also snaps the angle to exactly 0, because a Lerp toward 0 never quite reaches it.
		if(cam.GetComponent<VortexEffect>().angle <= 2)
		{
			cam.GetComponent<VortexEffect>().angle = 0f;
			vortex = 0;
		}

	}

	/// <summary>
	/// Any controller collision ends the ride at the bullet's velocity.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		greenFly = false;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Artifact")
		{
			isEnabled = true;
			// Destroying the artifact stops it from triggering again.
			Destroy(other.gameObject);
			audio.PlayOneShot(getAudio);
			audio.PlayOneShot(tremor);
		}

		if(other.gameObject.tag == "Exit")
		{
			GameObject sceneFader = GameObject.Find("SceneFader");
			// FadeToBlack takes one step per call, and here it is called once right before the
			// next build index loads.
			sceneFader.GetComponent<SceneFadeInOut>().FadeToBlack();
			NextLevelLoad();
		}
		
		if(other.gameObject.tag == "Exit2")
		{
			Application.LoadLevel(0);
		}
	}
	void NextLevelLoad()
	{
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
