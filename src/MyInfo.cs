/*
 * Gathers the player's account, level, option, item, charge, character and costume data into one
 * object and stores it as a single JSON text under the "my_info" key. Save opens one JSON object,
 * has each part write its own properties into it, adds the ads popup interval from server data,
 * closes the object and stores the text. Load reads the text back and lets each part pick its own
 * keys from the same object.
 */
using UnityEngine;
using LitJson;
using System.IO;

public class MyInfo
{
    public Account account;
    public Account_Level account_level;
    public OptionSetting setting;
    public UserGameItem item;
    public ChargeMoneyInfo charge_money_info;
    public CharacterList characters;
    public CostumeList costumeList;
    public MyInfo()
    {
        account = new Account();
        account_level = new Account_Level();
        setting = new OptionSetting();
        item = new UserGameItem();
        charge_money_info = new ChargeMoneyInfo();
        characters = new CharacterList();
        costumeList = new CostumeList();
    }

    public void Save()
    {
        JsonWriter writer = new JsonWriter();
        writer.PrettyPrint = true;
        writer.WriteObjectStart();
      
        account.ToJson(writer);
        account_level.ToJson(writer);
        setting.ToJson(writer);
        item.ToJson(writer);
        charge_money_info.ToJson(writer);
        characters.ToJson(writer);
        costumeList.ToJson(writer);

        JsonIO.WriteKeyValue(writer, "adsPopupIntervalMinute", DataManager.instance.serverData.adsPopupIntervalMinute);

        writer.WriteObjectEnd();
        // A JsonWriter built without arguments writes into a StringWriter, so its text is the
        // finished JSON.
        string data = (writer.TextWriter as StringWriter).ToString();
        
        Util.ES2Save("my_info", null, data);
    }

    public void Load()
    {
        string str = Util.ES2Load<string>("my_info");
        JsonData jsonData = JsonIO.StringToJson(str);
   
        account.FromJson(jsonData);
        account_level.FromJson(jsonData);
        setting.FromJson(jsonData);
        item.FromJson(jsonData);
        charge_money_info.FromJson(jsonData);
        characters.FromJson(jsonData);
        costumeList.FromJson(jsonData);
    }
  
}
