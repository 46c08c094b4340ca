using UnityEngine;

/// <summary>
/// The base of each scene's controller.
/// </summary>
public class CommonSceneManager : MonoBehaviour
{
}
