using UnityEngine;
using UnityEngine.EventSystems;

public class GameManager : MonoBehaviour
{
    public static GameManager instance = null;

    /// <summary>
    /// A drag starts once the finger has moved this far, whatever the screen's density.
    /// </summary>
    const float dragThresholdCM = 0.5f;

    void Awake()
    {
        instance = this;
    }

    public void SetDragThreshold()
    {
        EventSystem.current.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / 2.54f);
    }
}
