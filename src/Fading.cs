using UnityEngine;

/// <summary>
/// A full-screen cover whose alpha moves towards 1 or 0 over fadeTime seconds.
/// </summary>
public class Fading : MonoBehaviour
{
	public float fadeTime = 0.8f;
	public float alpha;
	int fadeDirection = -1;

	void OnGUI ()
	{
		alpha = Mathf.Clamp01 (alpha + fadeDirection * Time.deltaTime / fadeTime);
		GUI.color = new Color (0, 0, 0, alpha);
		GUI.depth = -1000;
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}

	/// <summary>
	/// Starts moving alpha towards 1 (direction 1) or 0 (-1) and returns the seconds that it takes.
	/// </summary>
	public float BeginFade (int direction)
	{
		fadeDirection = direction;
		return fadeTime;
	}
}
