using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup for a hero the player does not own: the hero and its store price.
/// </summary>
public class CharacterBuyPanel : MonoBehaviour
{
    public BuyCharacterCardInfo cardInfo;
    public Text priceText;

    public void SetData(HttpData_StoreItem storeItem, CharacterInventorySceneManager characterManage, CharacterCard card)
    {
        cardInfo.Init(characterManage, card.character_type, card.level);
        priceText.text = storeItem.price_value.ToString();
    }
}
