/*
 * Static helpers over PlayerPrefs for the sound and music switches and for the missile, cash and
 * score totals that persist between sessions.
 */
using UnityEngine;

public static class Constants
{

    public static bool isSoundOn()
    {
        // A stored 0 means on, and so does a missing key, because the default is 0.
        return PlayerPrefs.GetInt("sound", 0) == 0;
    }

    public static bool isMusicOn()
    {
        return PlayerPrefs.GetInt("music", 0) == 0;
    }

    public static void setMusic(int val)
    {
        PlayerPrefs.SetInt("music", val);
    }
    public static void setSound(int val)
    {
        PlayerPrefs.SetInt("sound", val);
    }

	public static int GetTotalMissile()
	{
		return PlayerPrefs.GetInt ("TotalMissile", 3);
	}
	//============= Missile Count ===================
	public static void SetTotalMissile(int val)
	{
		int total = GetTotalMissile () + val;
		if (total <= 0) 
		{
			total = 0;
		}
		PlayerPrefs.SetInt ("TotalMissile", total);
	}

    //============= Cash Count ===================
	public static int GetTotalCash()
	{
		return PlayerPrefs.GetInt ("TotalCash", 0);
	}

	/// <summary>
	/// Same add-and-clamp rule as the missile count: 10 stored with val -4 saves 6.
	/// </summary>
	public static void SetTotalCash(int val)
	{
		int total = GetTotalCash () + val;
		if (total <= 0) 
		{
			total = 0;
		}
		PlayerPrefs.SetInt ("TotalCash", total );
	}

    //============= Score Count ===================
	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt ("TotalScore", 0);
	}

	public static void SetTotalScore(int val)
	{
		int total = GetTotalScore () + val;
		if (total <= 0) 
		{
			total = 0;
		}
		PlayerPrefs.SetInt ("TotalScore", total );
	}
}
