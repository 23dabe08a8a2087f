/*
 * Applies a chosen car control scheme to the assigned car controller, stores the choice under
 * "WhichCarControlSelect", then destroys this chooser object.
 */
using UnityEngine;

public class CarControlSettings : MonoBehaviour {

	public RCCCarControllerV2 carControllerObj;

	UIManager uiManager;
	// Use this for initialization
	void Start () 
	{
		uiManager = FindObjectOfType<UIManager> ();
	}


	public void ButtonsControl()
	{
		SetValues (false, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 0);
	}

	public void SteeringControl()
	{
		
	}

	public void TiltControl()
	{
		SetValues (true, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 1);

	}

	/// <summary>
	/// Re-enables the car controller and then removes this chooser, so each chooser instance
	/// applies a choice only once.
	/// </summary>
	void SetValues(bool tilt, bool steering)
	{
		carControllerObj.useAccelerometerForSteer = tilt;
		carControllerObj.steeringWheelControl = steering;
		carControllerObj.enabled = true;
		Destroy (this.gameObject);

	}


		
}
