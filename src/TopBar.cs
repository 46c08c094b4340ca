using UnityEngine;

/// <summary>
/// The top bar; it shows the character room's title while that room is open.
/// </summary>
public class TopBar : MonoBehaviour
{
    public GameObject characterInventoryTitle;

    public void SetCharacterInventory(bool isCharacterInventory)
    {
        characterInventoryTitle.SetActive(isCharacterInventory);
    }
}
