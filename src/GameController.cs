/*
 * Persistent singleton holding the current mission, level and vehicle choices, plus scene
 * references that other scripts reach through Instance. Level unlock progress is saved per mission
 * in PlayerPrefs.
 */
using UnityEngine;

public class GameController : Singleton<GameController> {

    public int SelectedMission = 1;
    public int SelectedLevel = 1;
	public int SelectedVehicle;

	public void MissionUnLock()
	{
		if (Singleton<GameController>.Instance.SelectedMission == 1) 
		{
			PlayerPrefs.SetInt ("Mission_1", 0);
		}
		else if (Singleton<GameController>.Instance.SelectedMission == 2) 
		{
			PlayerPrefs.SetInt ("Mission_2", 0);
		}
	}


	public int GetUnlockLevels()
	{
		// The key is the mission number followed by an underscore, such as "2_" for mission 2.
		// Without a saved value it returns 1, so the first level is always open.
		return PlayerPrefs.GetInt (SelectedMission + "_", 1);
	}

	public void SetUnlockLevels()
	{
	
		// Progress advances only when the level just played is the newest unlocked one, and it
		// stops at 10. For example, with 3 unlocked, finishing level 3 saves 4, while replaying
		// level 2 changes nothing.
		if (SelectedLevel == GetUnlockLevels ()) 
		{
			int total = GetUnlockLevels ();
			if (total != 10) 
			{
				total++;
				PlayerPrefs.SetInt (SelectedMission+ "_", total);
				print ("Total Levels Unlock = "+GetUnlockLevels ());
			}
		}
	}

	public SoundController soundController;

	public bool isGameCompleted;

	public SceneController ref_sceneController;
	public Traffic_Handler ref_traffic;


	
}
