/*
 * Shows one hero in the inventory grid: its name, level pips and portrait, plus a price tag when
 * the hero is not owned (level 0 or below) or the normal look when it is.
 * CharacterInventorySceneManager creates each card and calls Init. Init stores the manager, level
 * and store item so that Refresh can rebuild the display and clicks can go back to the manager or
 * open the buy popup. Init must run before any click, since OnBtnSelected and BuyCharacter use
 * what it stored.
 */
using UnityEngine;
using UnityEngine.UI;
using DataTable;
using FancyScrollView;

public class CharacterCard : MonoBehaviour
{
    private CharacterInventorySceneManager characterManage;
    public Image characterImage;
    public Text characterNameText;
    public GameObject usingCharacterBackImage;
    public GameObject selectedCharacterRoundImage;
    public Image backgroundImage;
    public GameObject priceInfo;
    private Sprite sprEnableBackground;
    public Sprite sprDisableBackground;

    public Image nameBoxImage;
    

    private Sprite originBackgroundSprite;
    private Color originNameTextColor;

    [HideInInspector]
    public DataType.HeroType character_type;
    [HideInInspector]
    public int level;
    [HideInInspector]
    public int index;

    private HttpData_StoreItem itemInfo;

    public GameObject[] levelImage = new GameObject[5];

    private Color nameColorBackup = Color.white;
    private Color characterColorBackup = Color.white;

    private void Awake()
    {
        originBackgroundSprite = backgroundImage.sprite;
        originNameTextColor = characterNameText.color;
    }
    

    /// <summary>
    /// Level n turns on levelImage[n-1] and hides the rest, so level 3 shows only levelImage[2].
    /// Level 0, a negative level or a level above the array length shows no pip. sprCharacter may
    /// be null to keep the current portrait.
    /// </summary>
    public void Init(CharacterInventorySceneManager _characterManage, DataType.HeroType _type, int _index, Sprite sprCharacter, int _level, HttpData_StoreItem _itemInfo = null)
    {
        characterManage = _characterManage;
        character_type = _type;
        level = _level;
        index = _index;
        itemInfo = _itemInfo;

        characterNameText.text = DataManager.instance.GetCharacterName(character_type);

        for (int i = 0; i < levelImage.Length; i++)
        {
            if (i + 1 == level)
            {
                levelImage[i].SetActive(true);
            }
            else
            {
                levelImage[i].SetActive(false);
            }
        }

        if (sprCharacter != null) { characterImage.sprite = sprCharacter; }

        // The enabled look is backed up the first time a card is dimmed. An owned card restores it
        // only if it was dimmed before, so a card that starts out owned keeps its prefab look.
        if ( level <= 0)
        {
            if (sprEnableBackground == null)
            {
                sprEnableBackground = backgroundImage.sprite;
                nameColorBackup = characterNameText.color;
                characterColorBackup = characterImage.color;
            }
            backgroundImage.sprite = sprDisableBackground;
            // Alpha 0 makes the name text invisible while the card is dimmed.
            characterNameText.color = new Color(0.15f, 0.45f, 0.5f, 0);
            characterImage.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
            priceInfo.SetActive(true);

            // The child named "Price_Text" is looked up on each call. Without a store item, the
            // fixed text "999" is shown.
            if (itemInfo != null)
            {                
                priceInfo.transform.Find("Price_Text").GetComponent<Text>().text = itemInfo.price_value.ToString();
            }
            else
            {
                priceInfo.transform.Find("Price_Text").GetComponent<Text>().text = "999";
            }
        }
        else
        {
            if(sprEnableBackground != null)
            {
                backgroundImage.sprite = sprEnableBackground;
                characterNameText.color = nameColorBackup;
                characterImage.color = characterColorBackup;
            }
            priceInfo.SetActive(false);
        }

        // Init only turns the in-use highlight on. Turning it off is done by SetUsingCard(false)
        // from the manager's ChangeUseCharacter.
        if (Global.instance.characterType == character_type)
        {
            SetUsingCard(true);
        }
    }

    /// <summary>
    /// Passes a null sprite so the portrait set by the first Init is kept, and reuses the stored
    /// level and store item.
    /// </summary>
    public void Refresh()
    {
        Init(characterManage, character_type, index, null, level, itemInfo);
    }
    /// <summary>
    /// Only a negative level opens the buy popup. Level 0 and above select the card through the
    /// manager.
    /// </summary>
    public void OnBtnSelected()
    {
        if (level < 0)
        {
            BuyCharacter();
        }
        else
        {
            characterManage.SelectCharacter(this);
        }
    }

    /// <summary>
    /// The panel prefab is loaded from Resources on each call. The popup gets the stored store
    /// item, which may be null, and this card.
    /// </summary>
    public void BuyCharacter()
    {
        GameObject buyPanel = Resources.Load<GameObject>("UI/Panel_Character_Buy");
        GameObject popup = PopupUtil.LoadPopup(buyPanel);
        popup.GetComponent<CharacterBuyPanel>().SetData(itemInfo, characterManage, this);
        
    }

    /// <summary>
    /// The name box turns yellow for the hero in use and back to blue otherwise.
    /// </summary>
    public void SetUsingCard(bool isUsing)
    {
        if (isUsing)
        {
            usingCharacterBackImage.SetActive(true);
            nameBoxImage.color = new Color(1.0f, 0.8f, 0.0f, 1f);
        }
        else
        {
            usingCharacterBackImage.SetActive(false);
            nameBoxImage.color = new Color(0f, 0.65f, 0.85f, 1f);
        }
    }
}
