// Stand-in for the image effects of Unity's Standard Assets, written from what SepiaToneEffect,
// TwirlEffect and VortexEffect call. Not Unity's code; see README.
using UnityEngine;

/// <summary>An image effect on a camera: the material that draws it, made once from its shader.</summary>
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material made;

	protected Material material
	{
		get
		{
			if (made == null) made = new Material(shader);
			return made;
		}
	}
}

public static class ImageEffects
{
	/// <summary>Hands the distortion's angle, centre and radius to the material and draws the source through it.</summary>
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle);
		material.SetVector("_Center", center);
		material.SetVector("_Radius", radius);
		Graphics.Blit(source, destination, material);
	}
}
