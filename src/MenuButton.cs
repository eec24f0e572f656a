/*
 * A clickable menu object that highlights and plays a sound under the mouse, then half a second
 * after a click loads levelToLoad by name or quits.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	public string levelToLoad;
	public AudioClip hoverSound;
	public Color hoverColor;
	
	public AudioClip clickSound;
	
	public bool Quit;
	
	private Color defaultColor;
	
	// Use this for initialization
	void Start () 
	{
		// The cursor is shown and unlocked so the mouse can reach the button's collider.
		Screen.showCursor = true;
		Screen.lockCursor = false;
		defaultColor = renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnMouseEnter()
	{
		audio.PlayOneShot(hoverSound);
		renderer.material.color = hoverColor;
	}
	
	void OnMouseExit()
	{
		renderer.material.color = defaultColor;
	}
	
	void OnMouseUp()
	{
		audio.PlayOneShot(clickSound);
		// The delay lets the click sound start before the scene changes.
		Invoke("ButtonPress", 0.5f);
	}
	
	void ButtonPress()
	{
		if(Quit)
		{
			Application.Quit();
		}
		else
		{
			Application.LoadLevel(levelToLoad);
		}
	}
	
	
}
