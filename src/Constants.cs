using UnityEngine;

/// <summary>
/// Settings and progress stored in PlayerPrefs.
/// </summary>
public static class Constants
{

    public static bool isSoundOn()
    {
        bool val = false;
        // A stored 0, or no key at all, means sound is on. So 0 is on and any other value is off.
        if (PlayerPrefs.GetInt("sound", 0) == 0)
            val = true;
        else
            val = false;
        return val;
    }

    public static bool isMusicOn()
    {
        bool val = false;
        if (PlayerPrefs.GetInt("music", 0) == 0)
            val = true;
        else
            val = false;
        return val;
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
		// A player with no saved value starts with 3 missiles.
		int val =  PlayerPrefs.GetInt ("TotalMissile", 3);
		return val;
	}
	//============= Missile Count ===================
	public static void SetTotalMissile(int val)
	{
		// Adds a change (a negative value spends) and clamps at 0; for example, 1 + (-3) is stored
		// as 0.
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
		int val =  PlayerPrefs.GetInt ("TotalCash", 0);
		return val;
	}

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
		int val =  PlayerPrefs.GetInt ("TotalScore", 0);
		return val;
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
