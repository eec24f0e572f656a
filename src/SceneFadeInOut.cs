/*
 * Fades a full-screen GUITexture: during scene start each Update lerps it toward clear until alpha
 * ≤ 0.05, then snaps it clear. FadeToBlack steps toward black once per call.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour
{
	public float fadeSpeed = 1.5f;

	private bool sceneStarting = true;

	void Awake()
	{
		guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}

	void Update()
	{
		if(sceneStarting)
		{StartScene();}
	}

	public void FadeToClear()
	{
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed*Time.deltaTime);
	}

	public void FadeToBlack()
	{
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed*Time.deltaTime);
	}

	void StartScene()
	{
		FadeToClear();

		if(guiTexture.color.a <= 0.05f)
		{
			guiTexture.color = Color.clear;
			sceneStarting = false;
		}
	}

}
