using UnityEngine;

/// <summary>
/// The upgrade popup: the selected hero and its level.
/// </summary>
public class CharacterUpgradePanel : MonoBehaviour
{
    public CardInfo cardInfo;
    public GameObject upgradeEffect;

    public void Init(CharacterInventorySceneManager characterManage, CharacterCard card)
    {
        cardInfo.Init(characterManage, card.character_type, card.level);
    }

    public void UpgradeEffectEnd()
    {
        upgradeEffect.SetActive(false);
    }
}
