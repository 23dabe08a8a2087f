using UnityEngine;

/// <summary>
/// Menu music and the game's sounds. Music plays only while it is on, and sounds only while they
/// are on; each frame it stops what has been turned off.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource buttonClickSource;
	public AudioSource mainMenuMusicSource;
	public AudioSource mainMenuSoundSource;
	public AudioSource carSoundSource;
	public AudioSource inGameAmbientSource;

	void Update ()
	{
		if (!Constants.isMusicOn ())
		{
			mainMenuMusicSource.Stop ();
		}
		if (!Constants.isSoundOn ())
		{
			mainMenuSoundSource.Stop ();
			carSoundSource.Stop ();
			inGameAmbientSource.Stop ();
		}
	}

	public void ButtonClick ()
	{
		PlaySound (buttonClickSource, true);
	}

	public void PlayMainMenuMusic ()
	{
		if (Constants.isMusicOn ())
		{
			mainMenuMusicSource.Play ();
		}
	}

	public void PlayMainMenuSound ()
	{
		PlaySound (mainMenuSoundSource, true);
	}

	public void carSound_Status (bool status)
	{
		PlaySound (carSoundSource, status);
	}

	public void inGameAmbient_Status (bool status)
	{
		PlaySound (inGameAmbientSource, status);
	}

	void PlaySound (AudioSource source, bool status)
	{
		if (status && Constants.isSoundOn ())
		{
			source.Play ();
		}
		else
		{
			source.Stop ();
		}
	}
}
