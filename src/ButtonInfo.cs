using UnityEngine;

/// <summary>
/// The buttons over every screen, on the boot scene's kept object.
/// </summary>
public class ButtonInfo : MonoBehaviour
{
    public static ButtonInfo instance = null;

    public TopBar top;

    void Awake()
    {
        instance = this;
    }
}
