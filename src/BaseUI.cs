/*
 * Scene-navigation buttons for in-game menus. Each handler plays the click sound when sound is
 * enabled, resets Time.timeScale to 1 so the next scene or the resumed game is not left frozen,
 * and then tells AdsManager about the action if it exists.
 */
using UnityEngine;

public class BaseUI : MonoBehaviour
{
	
	public void Replay ()
	{
        if (Constants.isSoundOn())
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
		Time.timeScale = 1;
		// The current scene is reloaded by its build index, which restarts the level from scratch.
		Application.LoadLevel(Application.loadedLevel);
		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnReplayButton();
		}

	}

	public void Home ()
	{
        if (Constants.isSoundOn())
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
		Time.timeScale = 1;
		Application.LoadLevel("MainMenuScene");
		if (AdsManager.Instance)
		{
			AdsManager.Instance.OnMainMenuButton();
		}
	}



	/// <summary>
	/// Resuming turns the car and ambient sounds back on, then destroys this menu's own GameObject.
	/// </summary>
	public void wResume()
	{
		Singleton<GameController>.Instance.soundController.carSound_Status (true);
		Singleton<GameController>.Instance.soundController.inGameAmbient_Status (true);
        if (Constants.isSoundOn())
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
		Time.timeScale = 1;
		Destroy (this.gameObject);
	}

	public void AdsCalling()
	{
	}

}
