/*
 * Pause menu drawn with immediate-mode GUI. Escape opens the "Main" page and Pause() frees the
 * cursor, stops time and disables the player's FP_Shooting and FirstPersonController; UnPause()
 * reverses each step. OnGUI runs every frame: it draws a crosshair while unpaused and shooting is
 * enabled, green when the bullet's BulletColor is active and purple otherwise. It then draws
 * whichever page currentMenu names. Pages switch through GoToMenu, and the Options page edits
 * local copies that reach the player only on Apply.
 */
using UnityEngine;

public class paused : MonoBehaviour {
	
	public bool isPaused;
	
	public string currentMenu;
	
	public GUISkin menuSkin;
	
	public AudioClip confirmAudio;

	public Texture PurpleCross;
	public Texture GreenCross;
	public Texture CheckBox;
	public Texture Controls;


	/// <summary>
	/// Slider range is 1 to 20 and Apply halves it, so the default of 10 gives a rotSensitivity of
	/// 5.
	/// </summary>
	private float hSliderValue = 10;

	bool Inverted;

	bool Audio = true;
	
	// Use this for initialization
	void Start ()
	{
		// Time.timeScale keeps its value across scene loads, so starting unpaused restores 1 after
		// a restart chosen from the paused menu.
		UnPause();
		hSliderValue = 10;
		Inverted = false;
		Audio = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape only opens the menu; closing it takes the Resume button.
		if(Input.GetKeyDown(KeyCode.Escape) && !isPaused)
		{
			currentMenu = "Main";
			Pause ();
		}
	}
	
	
	void OnGUI()
	{
		GUI.skin = menuSkin;
		GameObject bullet = GameObject.Find("bullet");
		GameObject player = GameObject.Find("Player");
		if(!isPaused && player.GetComponent<FP_Shooting>().isEnabled)
		{
			// The crosshair's corner sits 50 pixels up and left of the screen centre, sized to the
			// texture.
			if(bullet.GetComponent<BulletColor>().isActive)
			{GUI.Label(new Rect(Screen.width/2-50, Screen.height/2-50,GreenCross.width,GreenCross.height), GreenCross);}
			else
			{GUI.Label(new Rect(Screen.width/2-50, Screen.height/2-50,PurpleCross.width,PurpleCross.height), PurpleCross);}
		}

		// A name with no matching page, such as "None", draws no menu.
		if(currentMenu == "Main")
		{
			Menu_Main ();
		}
		if(currentMenu == "HowToPlay")
		{
			Menu_HTP ();
		}
		if(currentMenu == "Options")
		{
			Menu_Options ();
		}
		
		if(currentMenu == "Quit")
		{
			Menu_Quit ();
		}
	}
	
	void Pause()
	{
		GameObject player = GameObject.Find("Player");
		isPaused = true;
		Screen.lockCursor = false;
		Screen.showCursor = true;
		Time.timeScale = 0;
		// Disabling these scripts stops their Update, so mouse look and firing halt even though
		// input is still read.
		player.GetComponent<FP_Shooting>().enabled = false;
		player.GetComponent<FirstPersonController>().enabled = false;
	}
	
	void UnPause()
	{
		GameObject player = GameObject.Find("Player");
		isPaused = false;
		Screen.lockCursor = true;
		Screen.showCursor = false;
		Time.timeScale = 1;
		player.GetComponent<FP_Shooting>().enabled = true;
		player.GetComponent<FirstPersonController>().enabled = true;
	}
	
	public void Menu_Main()
	{
		GUI.Box (new Rect(Screen.width/2-150, Screen.height/2-200, 300,430),string.Empty);
		GUI.Label (new Rect(Screen.width/2-95, Screen.height/2-165, 180, 40),"<b>Pause</b>");
		if(GUI.Button(new Rect(Screen.width/2-95, Screen.height/2-100, 180, 50), "Resume Game") && isPaused)
		{
			UnPause();
			currentMenu = "None";
			audio.PlayOneShot(confirmAudio);
		}
		
		if(GUI.Button(new Rect(Screen.width/2-95, Screen.height/2-40, 180, 50), "Restart Level"))
		{
			audio.PlayOneShot(confirmAudio);
			// Reloads the current scene by name; the new scene's Start unpauses.
			Application.LoadLevel(Application.loadedLevelName);
		}
		
		if(GUI.Button(new Rect(Screen.width/2-95, Screen.height/2+20, 180, 50), "How to Play"))
		{
			audio.PlayOneShot(confirmAudio);
			GoToMenu("HowToPlay");
		}

		if(GUI.Button(new Rect(Screen.width/2-95, Screen.height/2+80, 180, 50), "Options"))
		{
			audio.PlayOneShot(confirmAudio);
			GoToMenu("Options");
		}

		if(GUI.Button(new Rect(Screen.width/2-95, Screen.height/2+140, 180, 50), "Quit Game"))
		{
			audio.PlayOneShot(confirmAudio);
			GoToMenu("Quit");
		}


	}

	public void Menu_HTP()
	{
		GUI.Box (new Rect(Screen.width/2-600, Screen.height/2-400, 1200,800),string.Empty);
		GUI.Label (new Rect(Screen.width/2-150, Screen.height/2-380, 300, 100),"<b>How to Play</b>");
		GUI.Label(new Rect(Screen.width/2-260, Screen.height/2-280,Controls.width,Controls.height), Controls);

		if(GUI.Button(new Rect(Screen.width/2-90, Screen.height/2+300, 180, 50), "Back"))
		{
			audio.PlayOneShot(confirmAudio);
			GoToMenu("Main");
		}
	}

	public void Menu_Options()
	{
		GUI.Box (new Rect(Screen.width/2-500, Screen.height/2-400, 1000,800),string.Empty);
		GUI.Label (new Rect(Screen.width/2-150, Screen.height/2-380, 300, 100),"<b>Options</b>");

		GUI.Label (new Rect(Screen.width/2-150, Screen.height/2-300, 300, 100),"<size=20>Mouse Sensitivity</size>");
		hSliderValue = GUI.HorizontalSlider(new Rect(Screen.width/2-150, Screen.height/2-210,300,40),hSliderValue,1.0F, 20.0F);
		// Shows the value rounded down, but Apply uses the exact value: 10.7 displays as 10 and
		// applies 5.35.
		GUI.Label (new Rect(Screen.width/2+50, Screen.height/2-255, 300, 100),Mathf.Floor(hSliderValue).ToString());
		
		GUI.Label (new Rect(Screen.width/2-150, Screen.height/2-200, 300, 100),"<size=20>Invert Axis</size>");
		Inverted = GUI.Toggle(new Rect(Screen.width/2+80, Screen.height/2-170,50,50),Inverted,"<size=20>Invert Axis</size>");

		if(GUI.Button(new Rect(Screen.width/2-300, Screen.height/2+300, 180, 50), "Back"))
		{
			audio.PlayOneShot(confirmAudio);
			GoToMenu("Main");
		}

		if(GUI.Button(new Rect(Screen.width/2+110, Screen.height/2+300, 180, 50), "Apply"))
		{
			audio.PlayOneShot(confirmAudio);
			GameObject player = GameObject.Find("Player");
			// Halving maps the 1–20 slider onto a sensitivity of 0.5–10, which also scales the
			// camera's pitch limit.
			player.GetComponent<FirstPersonController>().rotSensitivity = hSliderValue/2;
			player.GetComponent<FirstPersonController>().inverted = Inverted;
			// Audio stays true in the code shown, so Apply leaves the main camera's listener on.
			Camera.main.GetComponent<AudioListener>().enabled = Audio;
		}
	}
	
	public void Menu_Quit()
	{
		GUI.Box (new Rect(Screen.width/2-400, Screen.height/2-150, 800,300),string.Empty);
		GUI.Label (new Rect(Screen.width/2-200, Screen.height/2-140, 400, 100),"Are you sure?");
		if(GUI.Button(new Rect(Screen.width/2+60, Screen.height/2+20, 180, 50), "No"))
		{
			audio.PlayOneShot(confirmAudio);
			GoToMenu("Main");
		}
		
		if(GUI.Button(new Rect(Screen.width/2-240, Screen.height/2+20, 180, 50), "Yes"))
		{
			audio.PlayOneShot(confirmAudio);
			Application.Quit();
		}
	}
	//Coding below to change the current menu to the string provided
	public void GoToMenu(string nextMenu)
	{
		currentMenu = nextMenu;
	}
}
