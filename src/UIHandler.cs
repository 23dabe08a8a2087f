/*
 * Scene holder for the menu panels and back buttons that MainMenuUiController and TopBarUI find
 * with FindObjectOfType and toggle.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour {

	public GameObject mainMenuPanel;
	public GameObject missionSelectionPanel;
	public GameObject vehicleSelectionPanel;
	public GameObject[] vehiclePanelsObj;

	public GameObject backExitBtn;
	public GameObject backMissionSelectionBtn;
	public GameObject backSpin;
	public GameObject backVehicleScreenBtn;
	public GameObject backMissileScreenBtn;
	public GameObject backInapp;
	public GameObject backMoreGame;
}
