// The host's part of the example: it builds the scenes "Boot" and "CharacterInventory" and the
// prefab "UI/Panel_Character_Buy" in code, as the engine would load them, and turns typed lines
// into the clicks of the buttons they name.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The two scenes are handed over as methods, while the buy panel is built once, right here,
    /// and registered as a finished object.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Boot", BuildBoot);
        Host.RegisterScene("CharacterInventory", BuildCharacterInventory);
        Host.RegisterPrefab("UI/Panel_Character_Buy", BuildBuyPanel());
    }

    /// <summary>
    /// Loads the boot scene and runs frames until the game has settled.
    /// </summary>
    public static void Boot()
    {
        SceneManager.LoadScene("Boot");
        // Settling runs the boot scene's Start, which asks the server for the store and then loads
        // the character room from its reply.
        Settle();
    }

    /// <summary>
    /// The loop is do-while, so a load or handler that has only just been requested still gets at
    /// least one frame, even when Host.busy is already false.
    /// </summary>
    static void Settle()
    {
        do
        {
            Host.RunFrame();
        } while (Host.busy);
    }

    /// <summary>
    /// Clicks the button a line names and runs frames until no coroutine is left; false for a
    /// line it does not take.
    /// </summary>
    public static bool Click(string line)
    {
        // Main only reads lines once instanceEnabled is true, so the manager's fields here are all
        // wired.
        CharacterInventorySceneManager manager = CharacterInventorySceneManager.instance;
        // The split is on single spaces, so "card  2" with two spaces gives three words and is not
        // taken as a card.
        string[] words = line.Trim().Split(' ');
        // Any first word but "card" or "costume" leaves grid null, and the line falls through to
        // the switch below.
        RectTransform grid = words[0] == "card" ? manager.gridCharacters : words[0] == "costume" ? manager.gridCostumeCards : null;
        int number;
        // Numbers count from 1 and must not pass the grid's child count. With two cards, "card 3"
        // fails here, matches no case below and returns false.
        if (grid != null && words.Length == 2 && int.TryParse(words[1], out number) && number >= 1 && number <= grid.childCount)
        {
            // "card 1" picks child 0. The card templates hang under the canvas rather than the
            // grid, so they are never counted.
            Transform card = grid.GetChild(number - 1);
            // The cast to Action gives both branches of the conditional one type, since two method
            // groups alone have none.
            return Press(card.gameObject, grid == manager.gridCharacters ? (Action)card.GetComponent<CharacterCard>().OnBtnSelected : card.GetComponent<CostumeCard>().OnBtnSelected);
        }
        // The whole trimmed line must match a case, so "set now" is not taken.
        switch (line.Trim())
        {
            case "set":
                return Press(manager.characterCardInfo.btnCharacterSet.gameObject, manager.OnBtnSelect_SetCharacter);
            case "upgrade":
                // Only Btn_Set is kept in a field, so the upgrade button is found by the name
                // given to it in BuildCharacterInventory. Renaming it there breaks this line.
                return Press(manager.characterCardInfo.btnGroup.transform.Find("Btn_Upgrade").gameObject, manager.OnBtnSelect_Upgrade);
            case "closet":
                return Press(manager.costumeButtonImage.gameObject, manager.OnBtnSelect_CostumeCloset);
            case "equip":
                return Press(manager.costumeCardInfo.btnEquip, manager.OnBtnSelect_CostumeSet);
            case "unequip":
                return Press(manager.costumeCardInfo.btnUnEquip, manager.OnBtnSelect_CostumeUnSet);
        }
        // False makes Main print the list of lines it takes.
        return false;
    }

    /// <summary>
    /// As on a screen, only a shown and interactable button reaches its handler.
    /// </summary>
    static bool Press(GameObject button, Action handler)
    {
        // Objects without a Button component, such as a plain image, count as interactable.
        Button state = button.GetComponent<Button>();
        // activeInHierarchy is also false when any parent is hidden, as the closet panel is in
        // character mode.
        if (button.activeInHierarchy && (state == null || state.interactable))
        {
            handler();
            Settle();
        }
        else
        {
            Console.WriteLine(button.name + " is not shown or not active.");
        }
        // This returns true even when the button was not pressed, so Main still prints the screen
        // after the message.
        return true;
    }

    /// <summary>
    /// The boot scene is a single root object carrying every component.
    /// </summary>
    static void BuildBoot()
    {
        GameObject boot = Root("GameStart");
        boot.AddComponent<DontDestroy>();
        boot.AddComponent<EventSystem>();
        boot.AddComponent<GameManager>();
        AudioManager audio = boot.AddComponent<AudioManager>();
        audio.bgmSource = boot.AddComponent<AudioSource>();
        // The first AudioSource goes to music and the second to one-shot effects.
        audio.effectSource = boot.AddComponent<AudioSource>();
        ButtonInfo buttons = boot.AddComponent<ButtonInfo>();
        buttons.top = Add<TopBar>(boot, "Top");
        buttons.top.characterInventoryTitle = Label(buttons.top.gameObject, "Title", "Character Room").gameObject;
        // The room's title starts hidden on the top bar.
        buttons.top.characterInventoryTitle.SetActive(false);
        boot.AddComponent<GameStart>();
    }

    static void BuildCharacterInventory()
    {
        GameObject canvas = Root("CharacterInventory");
        CharacterInventorySceneManager manager = canvas.AddComponent<CharacterInventorySceneManager>();

        manager.scrollRect = Add<ScrollRect>(canvas, "ScrollView");
        manager.gridCharacters = (RectTransform)Child(manager.scrollRect.gameObject, "Grid_Characters").transform;
        // The costume grid starts hidden, and the scroll view shows the character grid first.
        manager.gridCostumeCards = (RectTransform)Child(manager.scrollRect.gameObject, "Grid_CostumeCards", false).transform;
        manager.scrollRect.content = manager.gridCharacters;
        manager.emptyCostumeCardMsgText = Label(canvas, "EmptyCostume_Text", "No costumes yet");
        manager.emptyCostumeCardMsgText.gameObject.SetActive(false);

        GameObject characterPanel = Child(canvas, "Panel_Character");
        CharacterCardInfo characterInfo = manager.characterCardInfo = Add<CharacterCardInfo>(characterPanel, "CharacterCardInfo");
        FillCardInfo(characterInfo);
        characterInfo.activeSkillName = Label(characterInfo.gameObject, "ActiveSkill_Text");
        characterInfo.passiveSkillName = Label(characterInfo.gameObject, "PassiveSkill_Text");
        characterInfo.btnGroup = Child(characterInfo.gameObject, "BtnGroup");
        // Button returns the GameObject, so the Button component is looked up on it.
        characterInfo.btnCharacterSet = Button(characterInfo.btnGroup, "Btn_Set", "Set").GetComponent<Button>();
        // This button is left out of every field. Click reaches it through its name.
        Button(characterInfo.btnGroup, "Btn_Upgrade", "Upgrade");

        GameObject costumePanel = Child(canvas, "Panel_Costume");
        CostumeCardInfo costumeInfo = manager.costumeCardInfo = Add<CostumeCardInfo>(costumePanel, "CostumeCardInfo");
        FillCardInfo(costumeInfo);
        costumeInfo.descriptionText = Label(costumeInfo.gameObject, "Description_Text");
        costumeInfo.btnEquip = Button(costumeInfo.gameObject, "Btn_Equip", "Equip");
        costumeInfo.btnUnEquip = Button(costumeInfo.gameObject, "Btn_UnEquip", "Take off");
        costumeInfo.costumeSetEffect = Child(costumeInfo.gameObject, "CostumeSet_Effect", false);

        // Each mode has exactly one panel to slide in or out.
        manager.characterModeChild = new GameObject[] { characterPanel };
        manager.costumeModeChild = new GameObject[] { costumePanel };
        // These two markers stay hidden and only give the positions, 800 units to either side,
        // that the panels move out to.
        manager.characterOutPosition = Child(canvas, "CharacterOut", false).transform;
        manager.characterOutPosition.localPosition = new Vector3(-800, 0, 0);
        manager.costumeOutPosition = Child(canvas, "CostumeOut", false).transform;
        manager.costumeOutPosition.localPosition = new Vector3(800, 0, 0);

        manager.costumeButtonImage = Picture(canvas, "Btn_Closet", "UI/closet_close");
        manager.costumeButtonImage.gameObject.AddComponent<Button>();
        manager.costumeButtonImage.gameObject.AddComponent<ClosetButton>();
        // The closed sprite is taken from the image just loaded, and the open one comes from
        // Resources, so both share a folder.
        manager.costumeCloseSprite = manager.costumeButtonImage.sprite;
        manager.costumeOpenSprite = Resources.Load<Sprite>("UI/closet_open");

        // The templates are hidden children of the canvas rather than of a grid, so Click's card
        // numbers count only the copies made from them.
        manager.prefCharacterCard = BuildCharacterCard(canvas);
        manager.prefCostumeCard = BuildCostumeCard(canvas);
        manager.prefCharacterUpgrade = BuildUpgradePanel(canvas);
    }

    static GameObject BuildCharacterCard(GameObject canvas)
    {
        GameObject template = Child(canvas, "Card_Character", false);
        template.AddComponent<Button>();
        CharacterCard card = template.AddComponent<CharacterCard>();
        card.backgroundImage = Picture(template, "Background", "UI/card_bg");
        card.sprDisableBackground = Resources.Load<Sprite>("UI/card_bg_disable");
        card.characterImage = Add<Image>(template, "Character_Image");
        card.nameBoxImage = Add<Image>(template, "NameBox");
        card.characterNameText = Label(card.nameBoxImage.gameObject, "Name_Text");
        // The in-use back, the selection ring and the price start hidden.
        card.usingCharacterBackImage = Child(template, "Using", false);
        card.selectedCharacterRoundImage = Child(template, "Selected", false);
        card.priceInfo = Child(template, "priceInfo", false);
        // The price label is kept in no field and is only a child of priceInfo.
        Label(card.priceInfo, "Price_Text");
        card.levelImage = LevelIcons(template);
        return template;
    }

    static GameObject BuildCostumeCard(GameObject canvas)
    {
        GameObject template = Child(canvas, "Card_Costume", false);
        template.AddComponent<Button>();
        CostumeCard card = template.AddComponent<CostumeCard>();
        card.characterImage = Add<Image>(template, "Character_Image");
        card.costumeNameText = Label(template, "Name_Text");
        card.equipMark = Child(template, "Equipped", false);
        card.selectedCharacterRoundImage = Child(template, "Selected", false);
        return template;
    }

    static GameObject BuildUpgradePanel(GameObject canvas)
    {
        GameObject template = Child(canvas, "Panel_Character_Upgrade", false);
        CharacterUpgradePanel panel = template.AddComponent<CharacterUpgradePanel>();
        panel.cardInfo = Add<CardInfo>(template, "CardInfo");
        FillCardInfo(panel.cardInfo);
        // The effect starts active, but it stays hidden under its inactive template until that
        // template is shown.
        panel.upgradeEffect = Child(template, "Upgrade_Effect");
        return template;
    }

    static GameObject BuildBuyPanel()
    {
        // The buy panel gets its own hidden root, not a place under the canvas, because it is
        // registered as a prefab.
        GameObject prefab = Root("Panel_Character_Buy");
        CharacterBuyPanel panel = prefab.AddComponent<CharacterBuyPanel>();
        panel.cardInfo = Add<BuyCharacterCardInfo>(prefab, "CardInfo");
        FillCardInfo(panel.cardInfo);
        panel.priceText = Label(prefab, "Price_Text");
        return prefab;
    }

    /// <summary>
    /// All four info panels share these parts. CostumeCardInfo later finds the HeroSkeletonLoader
    /// on characterParent with GetComponent.
    /// </summary>
    static void FillCardInfo(CardInfo info)
    {
        info.characterNameText = Label(info.gameObject, "Name_Text");
        info.characterParent = Add<HeroSkeletonLoader>(info.gameObject, "Character").transform;
        info.levelImage = LevelIcons(info.gameObject);
    }

    /// <summary>
    /// There are five icons, named Level_1 to Level_5. When i is 0 the name is "Level_1".
    /// </summary>
    static GameObject[] LevelIcons(GameObject parent)
    {
        GameObject[] icons = new GameObject[5];
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i] = Picture(parent, "Level_" + (i + 1), "UI/level_icon").gameObject;
        }
        return icons;
    }

    /// <summary>
    /// Roots start inactive; LoadScene wakes them once every field is wired.
    /// </summary>
    static GameObject Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// Children are active unless asked otherwise. The templates and markers above pass false.
    /// </summary>
    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.SetActive(active);
        return child;
    }

    /// <summary>
    /// The new() constraint follows AddComponent's own, so only component types can be added.
    /// </summary>
    static T Add<T>(GameObject parent, string name) where T : Component, new()
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>
    /// With no text given, the label starts empty, ready for the panels to fill it in.
    /// </summary>
    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Add<Text>(parent, name);
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name, string sprite)
    {
        Image image = Add<Image>(parent, name);
        image.sprite = Resources.Load<Sprite>(sprite);
        return image;
    }

    /// <summary>
    /// A button is a Text object with a Button added, so its label is its own text and not a child.
    /// </summary>
    static GameObject Button(GameObject parent, string name, string label)
    {
        GameObject button = Label(parent, name, label).gameObject;
        button.AddComponent<Button>();
        return button;
    }
}
