using UnityEngine;

/// <summary>
/// The level's number of targets and its seconds, set in the scene.
/// </summary>
public class GameSceneController : MonoBehaviour
{
	public int totalTargetToKill;
	public float totalTimeToKill;

	public int GetTotalTargetTokill ()
	{
		return totalTargetToKill;
	}

	public float GetTotalTimeTokill ()
	{
		return totalTimeToKill;
	}
}
