using UnityEngine;

public static class PopupUtil
{
    /// <summary>
    /// An active copy of the popup's prefab.
    /// </summary>
    public static GameObject LoadPopup(GameObject prefab)
    {
        GameObject popup = Object.Instantiate(prefab);
        popup.SetActive(true);
        return popup;
    }
}
