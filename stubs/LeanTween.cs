// Stand-in for the LeanTween tweening library: moveLocalX alone, with a linear or easeInExpo ease.
using System;
using UnityEngine;

public enum LeanTweenType
{
	linear, easeInExpo
}

public static class LeanTween
{
	public static LTDescr moveLocalX (GameObject target, float to, float time)
	{
		LTDescr tween = target.AddComponent<LTDescr> ();
		tween.from = target.transform.localPosition.x;
		tween.to = to;
		tween.time = time;
		return tween;
	}
}

/// <summary>A running tween: moves its object's local x each frame until the time is up.</summary>
public class LTDescr : MonoBehaviour
{
	internal float from, to, time, passed;
	LeanTweenType ease;

	public LTDescr setEase (LeanTweenType type)
	{
		ease = type;
		return this;
	}

	void Update ()
	{
		passed += Time.deltaTime;
		float p = Math.Min (passed / time, 1);
		float eased = ease == LeanTweenType.easeInExpo && p < 1 ? (float)Math.Pow (2, 10 * (p - 1)) : p;
		Vector3 position = transform.localPosition;
		position.x = from + (to - from) * eased;
		transform.localPosition = position;
		if (p >= 1)
		{
			print ("LeanTween: " + gameObject.name + " moved to local x " + to);
			Destroy (this);
		}
	}
}
