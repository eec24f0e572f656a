/*
 * Drives a CharacterController from mouse and axis input. Mouse X turns the body; mouse Y builds a
 * pitch that is clamped and applied to the main camera. On the ground, input sets horizontal
 * speed, a small downward push holds the controller down and Jump sets an upward speed. In the
 * air, gravity accumulates with 80% steering. When FP_Shooting.greenFly is set, the whole move is
 * replaced by its bulVel. Fall and landing sounds follow the grounded state.
 */
using UnityEngine;

[RequireComponent (typeof (CharacterController))]
public class FirstPersonController : MonoBehaviour {
	
	public bool canMove = true;
	
	public float movementSpeed = 5.0f;

	public float maxAngle = 13.0f;
	
	public bool canJump = true;
	public float jumpSpeed = 20.0f;

	public float rotSensitivity = 5.0f;

	private float forwardSpeed = 0.0f;
	private float sideSpeed = 0.0f;

	public Vector3 speed;

	public AudioSource FallSource;
	public AudioSource LandSource;
	public AudioClip Fall;
	public AudioClip Land;
	public AudioClip SoftLand;
	public AudioSource feet;

	bool walking;

	private float verticalVelocity = 0.0f;

	public bool inverted;

	float angle;

	
	bool falling;
	bool fallingSoft;

	CharacterController characterController;
	
	void Start () {
		Screen.lockCursor = true;
		characterController = GetComponent<CharacterController>();
	}

	void Update () {

		float mouseX = Input.GetAxis("Mouse X");

		transform.Rotate(0,mouseX*rotSensitivity,0);

		if(inverted){angle += Input.GetAxis("Mouse Y");}
		else { angle -= Input.GetAxis("Mouse Y"); }

		// The clamp applies before the multiply, so the pitch limit scales with sensitivity: 13 ×
		// 5 gives ±65 degrees, and a sensitivity of 10 gives ±130.
		angle = Mathf.Clamp(angle, -maxAngle, maxAngle);
		Camera.main.transform.localRotation = Quaternion.Euler (angle*rotSensitivity, 0, 0);

		if (characterController.isGrounded) {
				if(falling){FallSource.Stop(); LandSource.PlayOneShot(Land); falling = false;}
				else if(fallingSoft) { LandSource.PlayOneShot(SoftLand); fallingSoft = false; }


				forwardSpeed = Input.GetAxis("Vertical") * movementSpeed;
				sideSpeed = Input.GetAxis("Horizontal") * movementSpeed;
				// A constant downward speed keeps each Move pressing into the ground, so
				// isGrounded stays true on slopes and steps.
				verticalVelocity = -4f;

				// Only full input on both axes reaches this; 5 / 1.3 ≈ 3.85 per axis gives about
				// 5.4 diagonally instead of about 7.1.
				if(Mathf.Abs(forwardSpeed)>=movementSpeed && Mathf.Abs(sideSpeed)>=movementSpeed)
				{
				forwardSpeed = forwardSpeed/1.3f;
				sideSpeed = sideSpeed/1.3f;
				}

				if(Mathf.Abs(forwardSpeed) > 0.2 || Mathf.Abs(sideSpeed) > 0.2)
				{
					if(!walking)
					{
						walking = true;
						feet.volume = 0.6f;
					}
				}
				else
				{
					walking = false;
					feet.volume = 0f;
				}
			
				if(Input.GetButtonDown("Jump"))
				{
				verticalVelocity = jumpSpeed;
				// Marks a jump so its landing plays SoftLand, unless a drop faster than 5 down
				// turns it into a hard fall.
				fallingSoft = true;
				}
		}
		else{
			if(!falling)
			{
				Vector3 vel = characterController.velocity;
				if(vel.y < -5)
				{
					falling = true;
					fallingSoft = false;
					FallSource.Play();
				}
			}

			// While riding, vertical and horizontal speeds keep their last values, so gravity
			// resumes from there once greenFly clears.
			if(!GetComponent<FP_Shooting>().greenFly)
				{
				verticalVelocity += Physics.gravity.y * Time.deltaTime;
				forwardSpeed = Input.GetAxis("Vertical")*movementSpeed*0.8f;
				sideSpeed = Input.GetAxis("Horizontal")*movementSpeed*0.8f;
				}

			if(Mathf.Abs(forwardSpeed)>=movementSpeed && Mathf.Abs(sideSpeed)>=movementSpeed)
			{
				forwardSpeed = forwardSpeed/1.3f;
				sideSpeed = sideSpeed/1.3f;
			}
		}
		speed = new Vector3(sideSpeed,verticalVelocity,forwardSpeed);

		// Turns the local input into world space using the body's yaw only; camera pitch doesn't
		// tilt movement.
		speed = transform.rotation*speed;

		if(GetComponent<FP_Shooting>().greenFly)
		{
			speed = GetComponent<FP_Shooting>().bulVel;
		}

		characterController.Move(speed*Time.deltaTime);

	}
}
