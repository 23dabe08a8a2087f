// Stand-ins for the car controller, its camera and the weapon launchers: no vehicle physics and
// no projectiles.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
	public float gyroTiltMultiplier;
}

public class RCCCarCamera : MonoBehaviour
{
}

public class WeaponLauncher : MonoBehaviour
{
	public void Shoot ()
	{
		print (gameObject.name + " fired");
	}
}
