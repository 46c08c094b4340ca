using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A costume tile in the closet grid, marked when its hero wears it and dimmed when the hero is
/// not owned.
/// </summary>
public class CostumeCard : MonoBehaviour
{
    private CharacterInventorySceneManager characterManage;
    public Image characterImage;
    public Text costumeNameText;
    public GameObject equipMark;
    public GameObject selectedCharacterRoundImage;

    [HideInInspector]
    public HttpData_Costume costumeData;
    [HideInInspector]
    public DataType.HeroType character_type;

    public void Init(CharacterInventorySceneManager _characterManage, HttpData_Costume _costumeData, int _index, HttpData_StoreItem _itemInfo)
    {
        characterManage = _characterManage;
        costumeData = _costumeData;
        character_type = (DataType.HeroType)costumeData.character_type;

        characterImage.sprite = Global.instance.GetCharacterSprite(costumeData.character_type);
        costumeNameText.text = DataManager.instance.GetCharacterName(character_type) + " " + costumeData.skin_key;
        UpdateData();
    }

    /// <summary>
    /// The equipped mark and the owned look, from the inventory as it is now.
    /// </summary>
    public void UpdateData()
    {
        HttpData_Character character = DataManager.instance.GetCharacterInvenData(costumeData.character_type);
        equipMark.SetActive(character != null && character.customizing_key == costumeData.key);
        characterImage.color = character != null && character.level > 0 ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1.0f);
    }

    public void OnBtnSelected()
    {
        characterManage.SelectCostumeCard(this);
    }
}
