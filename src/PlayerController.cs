using UnityEngine;

/// <summary>
/// The player's car: its weapons (0 the gun, 1 the missile launcher) and the refresh that sets it
/// back on its wheels.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public WeaponLauncher[] weaponLauncher;

	public void RefreshClicked ()
	{
		// Upright where it stands, keeping its heading.
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
	}
}
