/*
 * Checks the player's saved data in round trips: the profile written by MyInfo.Save and read back
 * by MyInfo.Load into a fresh UserData, the offline gift box saved and reloaded by PostBox, and
 * server replies parsed by HttpData_OpenPostBox and UserMoney into the stores UserData exposes.
 * Each test starts with TestGame.Reset, which gives a new save folder and a new UserData, so
 * nothing carries over between tests. Many asserts read UserData's stores (heart, itemInven, fish
 * and so on) rather than the profile, so they show that loading or parsing also fills those
 * stores.
 */
using System;
using LitJson;
using Xunit;

public class DataTests
{
    [Fact]
    public void ProfileIsSavedAndRestored()
    {
        TestGame.Reset();
        MyInfo info = DataManager.instance.userData.myInfo;
        info.account.account_id = "p1";
        info.account_level.level = 3;
        info.account_level.exp = 5;
        info.account_level.max_exp = 100;
        info.setting.parse(JsonMapper.ToObject("{\"bgm\":true,\"facebook\":\"fb1\"}"));
        info.item.barrier = 2;
        info.item.magnet = 1;
        info.item.time_add = 4;
        info.charge_money_info.parse(JsonMapper.ToObject("{\"max_refill_heart\":5,\"heart_charge_seconds\":600,\"max_refill_challenge_ticket\":3}"));
        info.characters.parse(JsonMapper.ToObject("[{\"character_id\":1,\"level\":3},{\"character_id\":2,\"level\":1,\"customizing_key\":11}]"));
        info.characters.use_character_id = 2;
        info.costumeList.parse_array(JsonMapper.ToObject("[{\"key\":11,\"character_type\":2,\"lv\":1,\"skin_key\":\"red\"},{\"key\":12,\"character_type\":1,\"lv\":2,\"skin_key\":\"blue\"}]"));
        info.Save();
        // The text saved under the my_info key is kept so it can be compared with a second save at
        // the end.
        string saved = Util.ES2Load<string>("my_info");

        // A new UserData replaces the old one on DataManager, so anything the asserts find can
        // only have come from the save read by Load.
        UserData user = DataManager.instance.userData = new UserData();
        user.myInfo.Load();

        Assert.Equal("p1", user.myInfo.account.account_id);
        Assert.Equal(2, user.myInfo.characters.use_character_id);
        Assert.Equal(11, user.myInfo.characters.character_list[1].customizing_key);
        Assert.Equal("blue", user.myInfo.costumeList.costume_list[1].skin_key);
        Assert.Equal(3, user.myInfo.charge_money_info.max_refill_challenge_ticket);
        // These read UserData's own stores, not myInfo, so they pass only if loading the profile
        // also fills them from account_level, charge_money_info and item.
        Assert.Equal(new[] { 3, 5, 100 }, new[] { user.account_level.level, user.account_level.exp, user.account_level.max_exp });
        Assert.Equal(5, user.heart.GetMaxCount());
        Assert.Equal(600, user.heart.GetChargeCoolTime());
        Assert.Equal(4, user.itemInven.GetCount(GameItemManager.TYPE.TIME_ADD));
        // Saving the reloaded profile must give the same text, so one load and save loses or
        // changes no field.
        user.myInfo.Save();
        Assert.Equal(saved, Util.ES2Load<string>("my_info"));
    }

    [Fact]
    public void FirstLoadFindsNothingSaved()
    {
        UserData user = TestGame.Reset();
        user.myInfo.Load();

        // With a new save folder there is nothing to load: the account id stays null, the hero in
        // use defaults to 1, and both lists are empty rather than null.
        Assert.Null(user.myInfo.account.account_id);
        Assert.Equal(1, user.myInfo.characters.use_character_id);
        Assert.Empty(user.myInfo.characters.character_list);
        Assert.Empty(user.myInfo.costumeList.costume_list);
    }

    [Fact]
    public void GiftBoxIsKeptOffline()
    {
        UserData user = TestGame.Reset(noNetwork: true);
        // TZ is set and the cached zone data cleared so that TimeZoneInfo.Local is read again; the
        // save and reload below run in that zone, and it is undone before the posts are opened.
        Environment.SetEnvironmentVariable("TZ", "Asia/Seoul");
        TimeZoneInfo.ClearCachedData();
        user.postBox.Load();
        // Each added post takes the next id after last_post_id, so the two posts get 6 and 7, as
        // the assert after reloading shows.
        user.postBox.last_post_id = 5;
        PostData fish = user.postBox.AddPost(RewardData.REASON_TYPE.NONE, DataType.Item.FISH, 30);
        user.postBox.AddPost(RewardData.REASON_TYPE.NONE, DataType.Item.GAME_ITEM_MAGNET, 2);
        user.postBox.Save();

        PostBox box = user.postBox = new PostBox();
        box.Load();

        Assert.Equal(new[] { 6, 7 }, box.data.ConvertAll(post => post.gift_id));
        // The reloaded date only has to match the added one to within a second.
        Assert.Equal(fish.date, box.data[0].date, TimeSpan.FromSeconds(1));
        Environment.SetEnvironmentVariable("TZ", null);
        TimeZoneInfo.ClearCachedData();
        // Posts open by gift id in any order here; each puts its reward in its store, 2 magnets
        // then 30 fish, and leaves the box.
        Assert.True(box.OpenPost(7));
        Assert.Equal(2, user.itemInven.GetCount(GameItemManager.TYPE.MAGNET));
        Assert.True(box.OpenPost(6));
        Assert.Equal(30, user.fish.GetAmount());
        Assert.Empty(box.data);
        // An id no longer in the box gives false.
        Assert.False(box.OpenPost(6));
    }

    [Fact]
    public void OpenGiftReplyIsApplied()
    {
        UserData user = TestGame.Reset();
        // Only hero 1 is in the profile when the inventories load, so the reply below is what adds
        // hero 5 and costume 21.
        user.myInfo.characters.parse(JsonMapper.ToObject("[{\"character_id\":1,\"level\":3}]"));
        user.myInfo.characters.use_character_id = 1;
        user.characterInven.Load();
        user.costumeInven.Load();

        new HttpData_OpenPostBox().parse(JsonMapper.ToObject(@"{
            ""money"": {""fish"": 120, ""cash"": 7, ""heart"": 4},
            ""item"": {""magnet"": 3},
            ""customizing_cards"": [{""key"": 21, ""character_type"": 5, ""lv"": 1, ""skin_key"": ""gold""}],
            ""characters"": [{""character_id"": 1, ""level"": 3}, {""character_id"": 5, ""level"": 1}]}"));

        Assert.Equal(120, user.fish.GetAmount());
        // The reply's cash is checked in the gem store through a new UserGoods for gem rather than
        // user.gem, so the amount is expected to be held under that key, not only in the user's
        // object.
        Assert.Equal(7, new UserGoods("gem").GetAmount());
        Assert.Equal(4, user.heart.GetCurCount());
        Assert.Equal(3, user.itemInven.GetCount(GameItemManager.TYPE.MAGNET));
        Assert.Equal("gold", user.costumeInven.GetCostumeInvenData(21).skin_key);
        // Hero 5 is added at level 1, while hero 1, already owned, stays the one in use.
        Assert.Equal(1, user.characterInven.GetLevel(5));
        Assert.Equal(1, user.myInfo.characters.use_character_id);
    }

    [Fact]
    public void MoneyLeavesStoresOfAbsentKeysAlone()
    {
        UserData user = TestGame.Reset();
        user.fish.SetAmount(50);
        user.heart.SetCurCount(2);
        user.ticket_R.SetCount(1);

        // Only cash names a store checked here, so fish, heart and ticket_R must keep the values
        // set above.
        new UserMoney(JsonMapper.ToObject("{\"cash\": 0, \"left_gold_heart_turn\": 9}"));

        Assert.Equal(50, user.fish.GetAmount());
        Assert.Equal(2, user.heart.GetCurCount());
        Assert.Equal(1, user.ticket_R.GetCount());
        // A zero amount is still applied and written: gem reads 0 and its file exists in the save
        // folder.
        Assert.Equal(0, user.gem.GetAmount());
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "user_data.gem.json")));
    }
}
