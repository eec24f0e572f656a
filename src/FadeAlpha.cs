/*
 * Fades the alpha of this object's material color over a set duration, started by FadeIn or
 * FadeOut and advanced in Update until t reaches that duration.
 */
using UnityEngine;

public class FadeAlpha : MonoBehaviour {
	bool fading = false;
	float to;
	float from;
	float time;
	float t;
	float prevTime;

	public float maxAlpha = 1.0f; 
	
	public bool isFading {
		get {
			return fading;
		}
	}
	
	// Use this for initialization
	void Start () {
		prevTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		if (fading) {
			// Real time is used because the game can be paused
			float elapsedTime = Time.realtimeSinceStartup - prevTime;
			prevTime = Time.realtimeSinceStartup;
			
			bool finished = false;
			
			t += elapsedTime;
			if (t > time) {
				t = time;
				finished = true;
			}
			
			// Example: FadeOut(2) from alpha 0.8, 0.5 seconds in, gives Lerp(0.8, 0, 0.25) = 0.6;
			// FadeIn always starts from 0.
			float newAlpha = Mathf.Lerp(from, to, t/time);
			Color newColor = renderer.material.color;
			newColor.a = newAlpha;
			renderer.material.color = newColor;
			
			if (finished) {
				fading = false;
			}
		}
	}
	
	public void FadeIn(float duration) {
		fading = true;
		time = duration;
		from = 0;
		to = maxAlpha;
		t = 0;
		// prevTime is reset so time before the call is not counted.
		prevTime = Time.realtimeSinceStartup;
	}
	
	public void FadeOut(float duration) {
		fading = true;
		time = duration;
		from = renderer.material.color.a;
		to = 0;
		t = 0;
		prevTime = Time.realtimeSinceStartup;
	}
}
