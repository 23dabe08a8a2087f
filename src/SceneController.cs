/*
 * An empty MonoBehaviour: adding it gives a GameObject no state and no behaviour.
 */
using UnityEngine;

public class SceneController : MonoBehaviour
{
}
