/*
 * Applies the result of opening the post box. Money and item data go into this object's own
 * fields, while costume and character data overwrite shared user data and the matching inventories
 * are reloaded. Each section runs only when its key is present and non-null.
 */
using UnityEngine;
using LitJson;

public class HttpData_OpenPostBox : IData {
    public UserMoney money;
    public UserGameItem item;
    public HttpData_OpenPostBox() {
        money = new UserMoney();
        item = new UserGameItem();
    }
    public void parse(JsonData jsonData) {
        // 예외적 검사.
        if (jsonData == null) {
            return;
        }

        // 돈.
        if (jsonData.Keys.Contains("money") && jsonData["money"] != null) {
            money.parse(jsonData["money"]);
        }

        // 아이템.
        if (jsonData.Keys.Contains("item") && jsonData["item"] != null) {
            item.parse(jsonData["item"]);
        }

        // 코스츔.
        if (jsonData.Keys.Contains("customizing_cards") && jsonData["customizing_cards"] != null) {
            DataManager.instance.userData.myInfo.costumeList.parse_array(jsonData["customizing_cards"]);
            // Reloaded after parse_array so the costume inventory reflects the updated list.
            DataManager.instance.userData.costumeInven.Load();
        }

        // 캐릭터.
        if (jsonData.Keys.Contains("characters") && jsonData["characters"] != null) {
            // The selected character id is saved first because the new CharacterList replaces the
            // old one, and it is restored after parsing.
            int use_character_id = DataManager.instance.userData.myInfo.characters.use_character_id;

            DataManager.instance.userData.myInfo.characters = new CharacterList();
            DataManager.instance.userData.myInfo.characters.parse(jsonData["characters"]);
            DataManager.instance.userData.myInfo.characters.use_character_id = use_character_id;
            // Reloaded last, once the list and selected id are in place.
            DataManager.instance.userData.characterInven.Load();
        }
    }
}
