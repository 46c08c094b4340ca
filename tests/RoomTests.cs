using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    [Fact]
    public void StartOpensTheCharacterRoom()
    {
        CharacterInventorySceneManager manager = TestGame.Room();
        CharacterCard[] cards = TestGame.Cards<CharacterCard>(manager.gridCharacters);

        Assert.True(ButtonInfo.instance.top.characterInventoryTitle.activeInHierarchy);
        Assert.Equal(3, DataManager.instance.userData.postBox.GetCount());
        // A level of -1 marks a hero the sample save does not own; cards are read in grid order.
        Assert.Equal(new[] { 3, 1, -1, 2, -1, -1 }, cards.Select(card => card.level));
        // The third card is unowned, so it shows the disabled background and its price, while the
        // owned second card hides its price.
        Assert.Equal("UI/card_bg_disable", cards[2].backgroundImage.sprite.name);
        Assert.Equal("1200", cards[2].priceInfo.transform.Find("Price_Text").GetComponent<Text>().text);
        Assert.False(cards[1].priceInfo.activeSelf);
        Assert.True(cards[0].usingCharacterBackImage.activeSelf);
        // The hero in use starts selected, and its set button is off because it is already in use.
        Assert.Same(cards[0], manager.selectedCard);
        Assert.Equal("Magnet 5s", manager.characterCardInfo.activeSkillName.text);
        Assert.Equal("Fish +15%", manager.characterCardInfo.passiveSkillName.text);
        Assert.False(manager.characterCardInfo.btnCharacterSet.interactable);

        // Refreshed while unowned, then owned: the card takes its enabled look back.
        manager.UpdateCharacterCardList(3);
        DataManager.instance.userData.myInfo.characters.character_list.Add(new HttpData_Character(LitJson.JsonMapper.ToObject("{\"character_id\":3,\"level\":1}")));
        manager.UpdateCharacterCardList(3);
        Assert.Equal("UI/card_bg", cards[2].backgroundImage.sprite.name);
        // An alpha of 1 means the name text is drawn fully opaque again.
        Assert.Equal(1, cards[2].characterNameText.color.a);

        // A new player, with nothing saved, owns no hero.
        TestGame.Reset();
        TestGame.Server();
        Scenes.Boot();
        manager = CharacterInventorySceneManager.instance;
        // With nothing saved the hero in use defaults to id 1, PAPA_PENGUIN, and since it is not
        // owned the info panel hides its buttons.
        Assert.Equal(DataType.HeroType.PAPA_PENGUIN, manager.selectedCard.character_type);
        Assert.False(manager.characterCardInfo.btnGroup.activeSelf);
    }

    [Fact]
    public void SelectingHeroesFillsTheInfoOrOpensPopups()
    {
        CharacterInventorySceneManager manager = TestGame.Room();

        Scenes.Click("card 4");
        Assert.Equal("Malamute", manager.characterCardInfo.characterNameText.text);
        // levelImage[1] is the mark for level 2, the level of the fourth card in the sample save.
        Assert.True(manager.characterCardInfo.levelImage[1].activeSelf);
        Assert.Equal("Dash 4s", manager.characterCardInfo.activeSkillName.text);

        Scenes.Click("card 2");
        manager.RefreshCharacterList(DataType.HeroType.POLAR_BEAR);
        // The model shown is a child of characterParent named by hero type and costume, with
        // default when no costume is worn.
        Assert.Equal("POLAR_BEAR (default)", manager.characterCardInfo.characterParent.GetChild(0).gameObject.name);
        Scenes.Click("card 4");

        // Card 4 is selected first so that clicking the unowned card 3 can be seen to leave the
        // info panel on Malamute while the buy popup opens with Polar Bear and its price.
        Scenes.Click("card 3");
        Assert.Equal("Malamute", manager.characterCardInfo.characterNameText.text);
        Assert.Matches(new Regex("Panel_Character_Buy\n.*\n *Name_Text \"Polar Bear\"(\n.*)*Price_Text \"1200\"\n$"), Host.PrintScreen());

        // The upgrade popup is for the selected hero, Malamute, and shows its current level.
        Scenes.Click("upgrade");
        Assert.Matches(new Regex("Panel_Character_Upgrade\n.*\n *Name_Text \"Malamute\"\n *Character\n *Level_2"), Host.PrintScreen());
    }

    [Fact]
    public void SetHeroInUseThroughTheServer()
    {
        CharacterInventorySceneManager manager = TestGame.Room();
        GameServer server = TestGame.Server();
        // The recorded id is cleared so that a 0 still there later shows no request reached the
        // server.
        server.use_character_id = 0;
        CharacterCard[] cards = TestGame.Cards<CharacterCard>(manager.gridCharacters);

        // The selected hero is already in use, so nothing is sent.
        manager.OnBtnSelect_SetCharacter();
        Assert.Equal(0, server.use_character_id);

        Scenes.Click("card 2");
        // With the server unreachable the set fails, and the hero in use and its mark stay as they
        // were.
        Global.instance.server_url = "http://127.0.0.1:1/";
        Scenes.Click("set");
        TestGame.Server();
        Assert.Equal(DataType.HeroType.PAPA_PENGUIN, Global.instance.characterType);
        Assert.True(cards[0].usingCharacterBackImage.activeSelf);

        // With the address restored, the same set reaches the server, then moves the in-use mark
        // and disables the button.
        Scenes.Click("set");
        Assert.Equal(2, server.use_character_id);
        Assert.Equal(2, DataManager.instance.userData.myInfo.characters.use_character_id);
        Assert.False(cards[0].usingCharacterBackImage.activeSelf);
        Assert.True(cards[1].usingCharacterBackImage.activeSelf);
        Assert.False(manager.characterCardInfo.btnCharacterSet.interactable);
    }

    [Fact]
    public void ClosetSlidesInWithSortedCostumesOrTheEmptyMessage()
    {
        CharacterInventorySceneManager manager = TestGame.Room();

        Scenes.Click("closet");
        Assert.False(manager.gridCharacters.gameObject.activeSelf);
        // The costume cards are listed in the order 13, 11, 12, 14, and the first panel is already
        // at x 0 when the click returns.
        Assert.Equal(new[] { 13, 11, 12, 14 }, TestGame.Cards<CostumeCard>(manager.gridCostumeCards).Select(card => card.costumeData.key));
        Assert.Equal(0, ((RectTransform)manager.costumeModeChild[0].transform).anchoredPosition.x);
        Assert.Equal("UI/closet_open", manager.costumeButtonImage.sprite.name);
        Assert.False(manager.emptyCostumeCardMsgText.gameObject.activeSelf);

        Scenes.Click("closet");
        Assert.False(manager.gridCostumeCards.gameObject.activeSelf);
        Assert.Equal("UI/closet_close", manager.costumeButtonImage.sprite.name);

        // The grid is rebuilt from costume_list on each opening, so clearing the list leaves no
        // cards and shows the empty message.
        DataManager.instance.userData.myInfo.costumeList.costume_list.Clear();
        Scenes.Click("closet");
        Assert.Equal(0, manager.gridCostumeCards.childCount);
        Assert.True(manager.emptyCostumeCardMsgText.gameObject.activeSelf);
    }

    [Fact]
    public void CostumeIsEquippedAndTakenOffThroughTheServer()
    {
        CharacterInventorySceneManager manager = TestGame.Room();
        GameServer server = TestGame.Server();
        // The server records costume keys per hero id, so the checks below look at hero 1 on both
        // sides.
        HttpData_Character papa = DataManager.instance.GetCharacterInvenData(1);
        Scenes.Click("closet");
        Scenes.Click("costume 1");
        CostumeCard pirate = manager.selectedCostumeCard;
        Assert.True(manager.costumeCardInfo.btnEquip.activeSelf);

        // Equip updates both the local hero data and the server's record, marks the card and
        // rebuilds the model under the costume's name.
        Scenes.Click("equip");
        Assert.Equal(13, papa.customizing_key);
        Assert.Equal(13, server.customizing_keys[1]);
        Assert.True(pirate.equipMark.activeSelf);
        Assert.Equal("PAPA_PENGUIN (pirate)", manager.characterCardInfo.characterParent.GetChild(0).gameObject.name);
        Assert.True(manager.costumeCardInfo.btnUnEquip.activeSelf);

        // Taking the costume off sets the key back to 0 on both sides.
        Scenes.Click("unequip");
        Assert.Equal(0, papa.customizing_key);
        Assert.Equal(0, server.customizing_keys[1]);
        Assert.False(pirate.equipMark.activeSelf);
        Assert.True(manager.costumeCardInfo.btnEquip.activeSelf);
    }

    [Fact]
    public void QuitSavesTheProfile()
    {
        TestGame.Room();
        Scenes.Click("card 4");
        Scenes.Click("set");

        // Quitting is expected to save the profile, which a new MyInfo then loads with hero 4 in
        // use.
        Application.Quit();

        MyInfo saved = new MyInfo();
        saved.Load();
        Assert.Equal(4, saved.characters.use_character_id);
    }
}
