using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The closet's info panel: the selected costume on its hero, its level, and the equip or take-off
/// button by whether the hero wears it.
/// </summary>
public class CostumeCardInfo : CardInfo
{
    public GameObject costumeSetEffect;
    public GameObject btnEquip;
    public GameObject btnUnEquip;
    public Text descriptionText;

    private CostumeCard costumeCard;

    /// <summary>
    /// A null card empties the panel.
    /// </summary>
    public void Init(CharacterInventorySceneManager _characterManage, CostumeCard card)
    {
        costumeCard = card;
        if (card == null)
        {
            base.Init(_characterManage, DataType.HeroType.NONE, 0);
            btnEquip.SetActive(false);
            btnUnEquip.SetActive(false);
            return;
        }

        base.Init(_characterManage, card.character_type, card.costumeData.lv);
        characterParent.GetComponent<HeroSkeletonLoader>().LoadUICharacterWithSkin(card.character_type, card.costumeData.skin_key);

        HttpData_Character character = DataManager.instance.GetCharacterInvenData(card.costumeData.character_type);
        bool isWorn = character != null && character.customizing_key == card.costumeData.key;
        btnEquip.SetActive(character != null && isWorn == false);
        btnUnEquip.SetActive(isWorn);
    }

    public void UpdateCostumeCardDescriptionBox()
    {
        descriptionText.text = string.Format("{0} costume, Lv.{1}", costumeCard.costumeData.skin_key, costumeCard.costumeData.lv);
    }
}
