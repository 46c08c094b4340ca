/*
 * Runs the character inventory scene: it builds the hero card grid and the costume card grid,
 * shows one of them in a shared ScrollRect and tracks the selected and in-use cards. It also sends
 * server requests to change the hero or costume in use. Cards call back into it on clicks, and it
 * re-inits the two info panels after each change. Switching modes slides two groups of objects
 * with coroutines counted in modeSwitchCount, so a new switch waits for all of them to finish.
 * Local inventory and Global.instance change only in the success callbacks of the requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using FancyScrollView;
using DataTable;
using LitJson;
using SellevoUtil;

public class CharacterInventorySceneManager : CommonSceneManager
{
    private static CharacterInventorySceneManager _instance = null;
    /// <summary>
    /// Logs an error but still returns null when no scene manager has run Awake yet.
    /// instanceEnabled checks the same field without logging.
    /// </summary>
    public static CharacterInventorySceneManager instance
    {
        get
        {
            if (_instance == null)
            {
                EFDebug.LogError("CharacterInventorySceneManager is null!");
            }
            return _instance;
        }
    }
    public static bool instanceEnabled
    {
        get
        {
            return _instance != null;
        }
    }

    public CharacterCardInfo characterCardInfo;
    public CostumeCardInfo costumeCardInfo;

    public GameObject prefCharacterCard;
    public GameObject prefCostumeCard;
    public GameObject prefCharacterUpgrade;

    public ScrollRect scrollRect;

    [HideInInspector]
    public CharacterCard usingCharacterCard;

    [HideInInspector]
    public CharacterCard selectedCard;

    [HideInInspector]
    public CostumeCard selectedCostumeCard;

    /// <summary>
    /// Set by CharacterUpgrade. CharacterUpgradeEffectEnd needs it set, and RefreshCharacterList
    /// re-inits the panel when it is.
    /// </summary>
    private CharacterUpgradePanel upgradePanel;

    private bool isCostumeMode = false;
    public Image costumeButtonImage;
    public Sprite costumeCloseSprite;
    public Sprite costumeOpenSprite;

    public RectTransform gridCharacters;
    public RectTransform gridCostumeCards;

    public Text emptyCostumeCardMsgText;

    /// <summary>
    /// Rebuilt by CostumeCardSortCompare on every comparison. currentSortMethod is the index of the
    /// comparer now running and is shared by the whole chain.
    /// </summary>
    private List<Func<HttpData_Costume, HttpData_Costume, int>> sortCompareMethod;
    private int currentSortMethod = 0;



    public GameObject[] characterModeChild;
    public GameObject[] costumeModeChild;

    public Transform characterOutPosition;
    public Transform costumeOutPosition;

    /// <summary>
    /// Number of slide coroutines still running.
    /// </summary>
    private int modeSwitchCount = 0;

    private void Awake()
    {
        // The instance is set before any card can call back. The first mode is placed directly, so
        // no slide starts and modeSwitchCount stays 0.
        _instance = this;

        SetCharacterChoiceMode(true);
        ButtonInfo.instance.top.SetCharacterInventory(true);
    }
    
    private void Start()
    {
        GameManager.instance.SetDragThreshold();
        // The costume panel starts with no card.
        costumeCardInfo.Init(this, null);

        AudioManager.instance.Play("SOUND_BG_CHARACTERROOM");
    }

    public void CharacterUpgrade(CharacterCard card)
    {
        GameObject popup = PopupUtil.LoadPopup(prefCharacterUpgrade);
        upgradePanel = popup.GetComponent<CharacterUpgradePanel>();
        upgradePanel.Init(this, card);
    }
    public void CharacterUpgradeEffectEnd()
    {
        upgradePanel.UpgradeEffectEnd();
    }

    /// <summary>
    /// Assumes usingCharacterCard is already set, which SetCharacterListItem does for the card
    /// matching Global.instance.characterType. Calling UpdateCharacterInfo afterwards makes the
    /// panel's set button reflect the new hero in use.
    /// </summary>
    private void ChangeUseCharacter(CharacterCard _card)
    {
        usingCharacterCard.SetUsingCard(false);
        usingCharacterCard = _card;
        usingCharacterCard.SetUsingCard(true);
        Global.instance.characterType = _card.character_type;

        characterCardInfo.UpdateCharacterInfo();
    }

    /// <summary>
    /// Clicking the already selected card does nothing. Otherwise the ring moves and the info panel
    /// is re-inited with the card's type and level.
    /// </summary>
    public void SelectCharacter(CharacterCard card)
    {
        if (selectedCard == card)
            return;

        if (selectedCard != null)
        {
            selectedCard.selectedCharacterRoundImage.SetActive(false);
        }

        selectedCard = card;
        selectedCard.selectedCharacterRoundImage.SetActive(true);

        characterCardInfo.Init(this, selectedCard.character_type, selectedCard.level);
    }
    /// <summary>
    /// DestroyImmediate is used because Destroy waits until the end of the frame, and
    /// SetCharacterList would then still see children and return early. The old selectedCard
    /// becomes a destroyed object, which Unity's null check treats as null, so SelectCharacter
    /// skips hiding its ring.
    /// </summary>
    public void RefreshCharacterList(DataType.HeroType currentType = DataType.HeroType.NONE)
    {
        for (int i = gridCharacters.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gridCharacters.GetChild(i).gameObject);
        }

        SetCharacterList(currentType);
       
        // The open upgrade panel is pointed at the newly created selected card.
        if(upgradePanel != null) {
            upgradePanel.Init(this, selectedCard);
        }
    }
    /// <summary>
    /// An id of 0 does nothing. Otherwise the matching card is re-inited in place, and since it
    /// already sits under gridCharacters it is not re-parented.
    /// </summary>
    public void UpdateCharacterCardList(int find_character_id = 0)
    {
        if(find_character_id != 0) {
            for(int i = 0; i < gridCharacters.childCount; i++) {
                CharacterCard card = gridCharacters.GetChild(i).GetComponent<CharacterCard>();
                if(card != null) {
                    if(find_character_id != 0 && (int)card.character_type != find_character_id) {
                        continue;
                    }
                    // Passing the selected type keeps the current selection. SelectCharacter skips
                    // the card already selected, so its info panel is refreshed here.
                    SetCharacterListItem(card.gameObject, (int)card.character_type, i, selectedCard.character_type);
                    if (card == selectedCard) {
                        characterCardInfo.Init(this, card.character_type, card.level);
                    }
                }
            }
        }
        
    }
    private void SetCharacterList(DataType.HeroType currentType = DataType.HeroType.NONE)
    {
        // The old content is hidden before the swap, and then the new content is shown.
        scrollRect.content.gameObject.SetActive(false);
        scrollRect.content = gridCharacters;
        scrollRect.content.gameObject.SetActive(true);

        emptyCostumeCardMsgText.gameObject.SetActive(false);

        // Cards already built are kept, so returning from costume mode keeps the selection.
        // RefreshCharacterList empties the grid first to force a rebuild.
        if (scrollRect.content.childCount > 0)
        {
            return;
        }

        DataType.HeroType selectedType;
        // NONE means the hero in use gets selected.
        if (currentType != DataType.HeroType.NONE)
        {
            selectedType = currentType;
        }
        else
        {
            selectedType = Global.instance.characterType;
        }

            int charIndex = (int) DataType.HeroType.PAPA_PENGUIN;
            int cardIndex = 0;
            // One card is created per hero type from PAPA_PENGUIN up to MAX, not including MAX.
            // cardIndex counts from 0, so cards 0 to 5 cover types 1 to 6.
            for (; charIndex < (int) DataType.HeroType.MAX; charIndex++)
            {
                GameObject cardObject = Instantiate(prefCharacterCard);
                if (cardObject != null)
                {
                    cardObject.SetActive(true);
                
                    SetCharacterListItem(cardObject, charIndex, cardIndex, selectedType);
                }

                cardIndex++;
            }
    }

    /// <summary>
    /// SetParent keeps the world transform by default, so scale and position are reset to sit
    /// correctly in the grid's layout.
    /// </summary>
    private void SetCharacterListItem(GameObject cardObject, int type, int index, DataType.HeroType selectedType)
    {
        if (cardObject.transform.parent != gridCharacters)
        {
            cardObject.transform.SetParent(gridCharacters);
            cardObject.transform.localScale = Vector3.one;
            cardObject.transform.localPosition = Vector3.zero;
        }

        int cardLevel = DataManager.instance.userData.characterInven.GetLevel(type);

        // CharacterCard.Init shows a fallback price when no store item is found for this type.
        HttpData_StoreItem itemData = DataManager.instance.characterDataManager.FindStoreItemByValue(Http_GetStoreItemList.GetData().store_item_list.store_characters, (int)type);

        cardObject.GetComponent<CharacterCard>().Init(
            this,
            (DataType.HeroType) type,
            index,
            Global.instance.GetCharacterSprite(type), 
            cardLevel,
            itemData
            );

        // A card can be both selected and in use, so the two checks are separate.
        if (selectedType == (DataType.HeroType) type)
        {
            SelectCharacter(cardObject.GetComponent<CharacterCard>());
        }

        if (Global.instance.characterType == (DataType.HeroType)type)
        {
            usingCharacterCard = cardObject.GetComponent<CharacterCard>();
        }
    }

    /// <summary>
    /// Same toggle as SelectCharacter. The description box is refreshed after the panel is
    /// re-inited.
    /// </summary>
    public void SelectCostumeCard(CostumeCard card)
    {
        if (selectedCostumeCard == card)
            return;

        if (selectedCostumeCard != null)
        {
            selectedCostumeCard.selectedCharacterRoundImage.SetActive(false);
        }

        selectedCostumeCard = card;
        selectedCostumeCard.selectedCharacterRoundImage.SetActive(true);

        costumeCardInfo.Init(this, selectedCostumeCard);
        costumeCardInfo.UpdateCostumeCardDescriptionBox();

    }
    public void RefreshCostumeCardList()
    {
        // The selected costume's key is saved before its card is destroyed, so the rebuilt list
        // can select the card with the same key. The value is 0 when nothing is selected.
        int currentCardKey = 0;

        if (selectedCostumeCard != null) { currentCardKey = selectedCostumeCard.costumeData.key; }

        for (int i = gridCostumeCards.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gridCostumeCards.GetChild(i).gameObject);
        }

        SetCostumeCardList(currentCardKey);
    }
    /// <summary>
    /// Refreshes in place every costume card of the given character, as after a costume of that
    /// character is put on or taken off. An id of 0 does nothing.
    /// </summary>
    public void UpdateCostumeCardList(int find_character_id = 0)
    {
        if (find_character_id != 0)
        {
            for (int i = 0; i < gridCostumeCards.childCount; i++)
            {
                CostumeCard card = gridCostumeCards.GetChild(i).GetComponent<CostumeCard>();
                if (card != null)
                {
                    if (find_character_id != 0 && (int)card.character_type != find_character_id)
                    {
                        continue;
                    }
                    card.UpdateData();
                }
            }
        }

    }

    /// <summary>
    /// Unlike SetCharacterList, this always rebuilds the grid from the current inventory.
    /// </summary>
    private void SetCostumeCardList(int currentCardKey = 0)
    {
        scrollRect.content.gameObject.SetActive(false);
        scrollRect.content = gridCostumeCards;
        scrollRect.content.gameObject.SetActive(true);


        for (int i = gridCostumeCards.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gridCostumeCards.GetChild(i).gameObject);
        }

        List<HttpData_StoreItem> storeItemList = Http_GetStoreItemList.GetData().store_item_list.store_characters;
        List<HttpData_Costume> costumeInvenData = DataManager.instance.userData.costumeInven.GetCostumeInvenDataAll();

        // A null or empty inventory shows the empty message and leaves the grid empty.
        if (costumeInvenData == null || costumeInvenData.Count <= 0)
        {
            emptyCostumeCardMsgText.gameObject.SetActive(true);
            return;
        }
        else
        {
            emptyCostumeCardMsgText.gameObject.SetActive(false);
        }
        // Ownership is looked up only when character_type differs from the previous entry, so for
        // types 2, 2, 3 GetLevel runs once for 2 and once for 3. An entry whose character_type is
        // 0 matches the starting charTableID and is marked as not owned without a lookup.
        bool hasCharacter = false;
        for (int i = 0, charTableID = 0; i < costumeInvenData.Count; i++)
        {
            if (costumeInvenData[i].character_type != charTableID)
            {
                charTableID = costumeInvenData[i].character_type;
                if (DataManager.instance.userData.characterInven.GetLevel(charTableID) > 0) {
                    hasCharacter = true;
                }
                else {
                    hasCharacter = false;
                }
            }
            costumeInvenData[i].isHasCharacter = hasCharacter;
        }
        // Sorts in place by character type, then lv, then key, all ascending.
        costumeInvenData.Sort(CostumeCardSortCompare);

        for (int i = 0; i < costumeInvenData.Count; i++)
        {
            GameObject cardObject = Instantiate(prefCostumeCard);
            if (cardObject != null)
            {
                cardObject.SetActive(true);
                // scrollRect.content is gridCostumeCards at this point.
                cardObject.transform.SetParent(scrollRect.content);
                cardObject.transform.localScale = Vector3.one;
                cardObject.transform.localPosition = Vector3.zero;

                HttpData_StoreItem itemData = DataManager.instance.characterDataManager.FindStoreItemByValue(storeItemList, costumeInvenData[i].character_type);

                CostumeCard card = cardObject.GetComponent<CostumeCard>();
                card.Init(
                    this,
                    costumeInvenData[i],
                    i,
                    itemData
                    );

                if (currentCardKey == costumeInvenData[i].key)
                {
                    SelectCostumeCard(card);
                }
            }
        }
    }

    /// <summary>
    /// Take two costumes of type 2 with lv 1 and 3: the type comparer ties, moves the index to 1,
    /// and the lv comparer returns -1. The index is reset to 0 on every call, so each comparison
    /// starts again from the first comparer.
    /// </summary>
    private int CostumeCardSortCompare(HttpData_Costume item1, HttpData_Costume item2)
    {
        sortCompareMethod = new List<Func<HttpData_Costume, HttpData_Costume, int>>();
        sortCompareMethod.Add(CostumeCardSortByCharacterId_ASC);
        sortCompareMethod.Add(CostumeCardSortByCardGrade_ASC);
        sortCompareMethod.Add(CostumeCardSortByKey_ASC);

        // Call First Sort method. if return value is zero, Next sort method called.   
        currentSortMethod = 0;
        return sortCompareMethod[currentSortMethod](item1, item2);
    }

    /// <summary>
    /// Each comparer returns -1 or 1 on a difference. On a tie it moves to the next comparer in the
    /// list, and the last one returns 0.
    /// </summary>
    private int CostumeCardSortByCharacterId_ASC(HttpData_Costume item1, HttpData_Costume item2)
    {
        if (item1.character_type < item2.character_type)
        {
            return -1;          
        }
        else if (item1.character_type > item2.character_type)
        {
            return 1;
        }

        // Occured tied result.
        if (currentSortMethod < (sortCompareMethod.Count - 1))
        {
            currentSortMethod++;
            return sortCompareMethod[currentSortMethod](item1, item2);
        }
        return 0;
    }

    private int CostumeCardSortByCardGrade_ASC(HttpData_Costume item1, HttpData_Costume item2)
    {
        if (item1.lv < item2.lv)
        {
            return -1;
        }
        else if (item1.lv > item2.lv)
        {
            return 1;
        }

        // Occured tied result.
        if (currentSortMethod < (sortCompareMethod.Count - 1))
        {
            currentSortMethod++;
            return sortCompareMethod[currentSortMethod](item1, item2);
        }
        return 0;
    }

    private int CostumeCardSortByKey_ASC(HttpData_Costume item1, HttpData_Costume item2)
    {
        if (item1.key < item2.key)
        {
            return -1;
        }
        else if (item1.key > item2.key)
        {
            return 1;
        }

        // Occured tied result.
        if (currentSortMethod < (sortCompareMethod.Count - 1))
        {
            currentSortMethod++;
            return sortCompareMethod[currentSortMethod](item1, item2);
        }
        return 0;
    }

    private int CostumeCardSortBySelectedCharacter(HttpData_Costume item1, HttpData_Costume item2)
    {
        if(item1.character_type == (int)selectedCard.character_type) {
            return -1;
        }
        else if(item2.character_type == (int)selectedCard.character_type) {
            return 1;
        }

        // Occured tied result.
        if (currentSortMethod < (sortCompareMethod.Count - 1))
        {
            currentSortMethod++;
            return sortCompareMethod[currentSortMethod](item1, item2);
        }
        return 0;
    }

    private int CostumeCardSortByHasCharacter(HttpData_Costume item1, HttpData_Costume item2)
    {
        if (item1.isHasCharacter && !item2.isHasCharacter)
        {
            return -1;
        }
        else if (!item1.isHasCharacter && item2.isHasCharacter)
        {
            return 1;
        }

        // Occured tied result.
        if (currentSortMethod < (sortCompareMethod.Count - 1))
        {
            currentSortMethod++;
            return sortCompareMethod[currentSortMethod](item1, item2);
        }
        return 0;
    }

    private void CostumeModeSwitch()
    {
        // Clicks are ignored while a slide animation runs. ValueUpdate counts each one down.
        if(modeSwitchCount > 0) {
            return;
        }

        AudioManager.instance.Play("SOUND_EF_DRESSROOMOPEN");

        // The flag flips before the slide, so the CostumeSpriteChangeSwitch call at the end of
        // each slide shows the new mode's sprite.
        isCostumeMode = !isCostumeMode;

        if (isCostumeMode)
        {
            SetCostumeCardChoiceMode(false);
        }
        else
        {
            SetCharacterChoiceMode(false);
        }
    }
    /// <summary>
    /// Shows costumeOpenSprite while in costume mode and costumeCloseSprite otherwise.
    /// </summary>
    public void CostumeSpriteChangeSwitch()
    {
        if (isCostumeMode)
        {
            costumeButtonImage.sprite = costumeOpenSprite;
        }
        else
        {
            costumeButtonImage.sprite = costumeCloseSprite;
        }
    }
    /// <summary>
    /// Both info panels stay active in either mode, and only their slide positions differ.
    /// </summary>
    private void SetCharacterChoiceMode(bool isDirectMove = false)
    {
        characterCardInfo.gameObject.SetActive(true);
        costumeCardInfo.gameObject.SetActive(true);
        SetCharacterList();

        childMoveTarget(characterModeChild, Vector2.zero, isDirectMove);
        childMoveTarget(costumeModeChild, costumeOutPosition.localPosition, isDirectMove);
    }
    private void SetCostumeCardChoiceMode(bool isDirectMove = false)
    {
        characterCardInfo.gameObject.SetActive(true);
        costumeCardInfo.gameObject.SetActive(true);
        // The selected costume's key is passed so the rebuilt list selects the same card again.
        if (selectedCostumeCard != null)
        {
            SetCostumeCardList(selectedCostumeCard.costumeData.key);
        }
        else
        {
            SetCostumeCardList(0);
        }

        childMoveTarget(characterModeChild, characterOutPosition.localPosition, isDirectMove);
        childMoveTarget(costumeModeChild, Vector2.zero, isDirectMove);
    }

    /// <summary>
    /// Only the x of targetPosition is used, and each object keeps its own y. The direct path moves
    /// objects at once without touching modeSwitchCount.
    /// </summary>
    private void childMoveTarget(GameObject[] go, Vector2 targetPosition, bool isDirect = false)
    {
        if (go != null)
        {
            if (isDirect == true)
            {
                for (int i = 0; i < go.Length; ++i)
                {
                    Vector2 startPos = new Vector2(targetPosition.x, go[i].GetComponent<RectTransform>().anchoredPosition.y);
                    go[i].GetComponent<RectTransform>().anchoredPosition = startPos;
                }
            }
            else
            {
                // Each moving object is counted until its coroutine finishes.
                modeSwitchCount += go.Length;
                for(int i = 0; i < go.Length; i++) {
                    Vector2 targetPos = new Vector2(targetPosition.x, go[i].GetComponent<RectTransform>().anchoredPosition.y);
               
                    // Each coroutine eases from the object's current position.
                    StartCoroutine(ValueUpdate(go[i], targetPos));
                }
            }
        }
    }

    /// <summary>
    /// Each frame moves half of the remaining distance, stops once within 1 unit and then snaps to
    /// the target. From 100 units away the distance goes 50, 25, 12.5, 6.25, 3.13, 1.56, 0.78, so
    /// the slide ends after 7 frames. An object already within 1 unit snaps on the same frame.
    /// </summary>
    private IEnumerator ValueUpdate(GameObject go, Vector2 position)
    {
        RectTransform rt = go.GetComponent<RectTransform>();
        float dist = Vector2.Distance(go.GetComponent<RectTransform>().anchoredPosition, position);

        while (dist > 1.0f)
        {
            yield return null;

            Vector2 moveVal = (position - rt.anchoredPosition) * 0.5f;
            rt.anchoredPosition += moveVal;

            dist = Vector2.Distance(go.GetComponent<RectTransform>().anchoredPosition, position);
        }

        go.GetComponent<RectTransform>().anchoredPosition = position;
        // Each finished coroutine lowers the count by one and updates the button sprite.
        modeSwitchCount--;
        CostumeSpriteChangeSwitch();
    }

    public void OnBtnSelect_CostumeCloset()
    {
        CostumeModeSwitch();
    }

    /// <summary>
    /// Opens the upgrade popup for the selected card.
    /// </summary>
    public void OnBtnSelect_Upgrade()
    {
        CharacterUpgrade(selectedCard);
    }

    public void OnBtnSelect_SetCharacter()
    {
        // Nothing is sent when the selected hero is already in use.
        if(selectedCard == usingCharacterCard) {
            return;
        }

        // The card is taken when the request is sent, so the hero in use is the one the server set.
        CharacterCard card = selectedCard;
        // On an error nothing changes locally.
        Http_SetUseCharacter.Request((int) card.character_type, (data, error) => {
            if (error == null)
            {
                ChangeUseCharacter(card);
            }
        }, false);
    }

    public void OnBtnSelect_CostumeSet()
    {
        // Nothing is sent when the costume's hero is not in the inventory or already wears this
        // costume.
        var targetCharacter = DataManager.instance.GetCharacterInvenData(selectedCostumeCard.costumeData.character_type);
        if(targetCharacter == null)
        {
            return;
        }

        if (targetCharacter.customizing_key == selectedCostumeCard.costumeData.key)
        {
            return;
        }
        
        int key = selectedCostumeCard.costumeData.key;
        StartCoroutine(CostumeCardSet(
            selectedCostumeCard.costumeData.character_type,
            key,
            () =>
            {
                // The local inventory is updated only after the server succeeds, with the key that
                // was sent.
                targetCharacter.customizing_key = key;
                // The costume panel is re-inited so it shows the costume as worn.
                costumeCardInfo.Init(this, selectedCostumeCard);

                // The hero panel is re-inited only when the costume belongs to the selected hero,
                // since its Init reloads the costume and skin.
                if (targetCharacter.character_id == (int)selectedCard.character_type) {
                    characterCardInfo.Init(this, selectedCard.character_type, selectedCard.level);
                }

                // Turning the effect off first makes it start again even if it is still active
                // from an earlier set.
                costumeCardInfo.costumeSetEffect.SetActive(false);
                costumeCardInfo.costumeSetEffect.SetActive(true);

                UpdateCostumeCardList(targetCharacter.character_id);
            }
            )
        );
    }
    public void OnBtnSelect_CostumeUnSet()
    {
        var targetCharacter = DataManager.instance.GetCharacterInvenData(selectedCostumeCard.costumeData.character_type);
        if (targetCharacter == null)
        {
            return;
        }

        // Only the costume the hero is wearing can be taken off, and key 0 is sent to take it off.
        if (targetCharacter.customizing_key != selectedCostumeCard.costumeData.key)
        {
            return;
        }

        StartCoroutine(CostumeCardSet(
            selectedCostumeCard.costumeData.character_type,
            0,
            () =>
            {
                targetCharacter.customizing_key = 0;
                costumeCardInfo.Init(this, selectedCostumeCard);

                if (targetCharacter.character_id == (int)selectedCard.character_type) {
                    characterCardInfo.Init(this, selectedCard.character_type, selectedCard.level);
                }

                UpdateCostumeCardList(targetCharacter.character_id);
            }
            )
        );
    }

    /// <summary>
    /// The request sends the given type and key, where customizing_key 0 takes the costume off and
    /// plays the take-off sound. completeHandler runs only when the request succeeds.
    /// </summary>
    private IEnumerator CostumeCardSet(int character_type, int customizing_key, Action completeHandler = null)
    {
        bool isLoading = true;
        String errorMsg = null;

        // The sound plays on every response, whether or not it is an error.
        Http_SetUseCostume.Request(character_type, customizing_key, (data, error) =>
        {
            // Designer Request Sound Play
            if (customizing_key != 0)
            {
                AudioManager.instance.Play("SOUND_EF_COSTUMESELECT");
            }
            else
            {
                AudioManager.instance.Play("SOUND_EF_COSTUMETAKEOFF");
            }

            isLoading = false;
            if (error == null)
            {
            }
            else
            {
                errorMsg = error;
            }
        },  false);


        // One frame is waited before checking, so completeHandler never runs in the frame of the
        // request, even if the callback came back at once.
        yield return null;
        while (isLoading)
        {
            yield return null;
        }

        // On an error the coroutine ends here and local data stays unchanged.
        if (errorMsg != null)
        {
            yield break;
        }

        if (completeHandler != null)
        {
            completeHandler();
        }
    }
}
