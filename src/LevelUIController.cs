/*
 * Level-selection screen. It reads the unlocked count for the selected mission and shows a lock
 * overlay on each stage past that count. Play, Back and Escape lead to other scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUIController : MonoBehaviour 
{
	public GameObject[] stagesArray;
	int unlockedLevels=1;
	public GameObject loadingPanel;
	public GameObject StoreUI;


	void Start () 
	{
		// The count is read once at Start, so changes made later on this screen are not shown
		// until the scene reloads.
		unlockedLevels = Singleton<GameController>.Instance.GetUnlockLevels ();
		StartCoroutine (InstantiateStages());
		print ("uk : Level Selection");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			Application.LoadLevel ("MissionSelection");
			Resources.UnloadUnusedAssets ();
		}
	}

	/// <summary>
	/// Each stagesArray entry is a lock overlay whose parent carries the level's Button. With
	/// unlockedLevels 3, indices 0 to 2 become clickable and index 3 onward stays locked.
	/// </summary>
	IEnumerator InstantiateStages()
	{
		Debug.Log ("unlocked stages " + unlockedLevels);
		for (int i = 0; i < stagesArray.Length; i++)
		{
			 
			// Levels below unlockedLevels get their lock overlay hidden and their button enabled.
			if (i < unlockedLevels)
			{
				stagesArray[i].SetActive (false);
				stagesArray[i].transform.parent.GetComponent<Button> ().interactable = true;
			}
			else
			{ 
				stagesArray[i].SetActive (true);
				stagesArray[i].transform.parent.GetComponent<Button> ().interactable = false;
			}

		}
		yield return new WaitForSeconds (0.2f);
	}


	public void Play()
	{
		GameObject admobObj = GameObject.FindGameObjectWithTag ("Admob");
		if (admobObj != null) 
		{
			admobObj.SendMessage ("HideBanner");
		}
		// Shows the loading panel right away while the coroutine waits briefly and then loads the
		// play scene.
		StartCoroutine (waitforSound (2));
		loadingPanel.SetActive (true);
	}

	/// <summary>
	/// Plays the click sound, waits 0.08 s so it can be heard, then loads by id: 1 goes to mission
	/// selection, 2 to the play scene, 3 to the main menu. Any other id only plays the sound.
	/// WaitForSeconds uses scaled time, so this stalls while Time.timeScale is 0.
	/// </summary>
	IEnumerator waitforSound(int id)
	{
        if (Constants.isSoundOn())
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        yield return new WaitForSeconds (0.08f);
	
		switch (id) 
		{
		case 1:
			Application.LoadLevel ("MissionSelection");
			Resources.UnloadUnusedAssets ();
			break;
		case 2:
			Application.LoadLevel ("PlayScene");
			Resources.UnloadUnusedAssets ();
			break;
		case 3:
			Application.LoadLevel ("MainMenu");
			Resources.UnloadUnusedAssets ();
			break;
		}
	}

	public void BackClicked()
	{
		StartCoroutine (waitforSound (1));
	}

}
