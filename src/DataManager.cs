using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using DataTable;

/// <summary>
/// Holds the game's data: the player's, the server's and the tables in Resources/Table.
/// </summary>
public class DataManager
{
    private static DataManager _instance = null;
    public static DataManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DataManager();
            }
            return _instance;
        }
    }

    public UserData userData;
    public ServerData serverData;
    public CharacterDataManager characterDataManager;

    private Dictionary<DataType.HeroType, string> characterNames = new Dictionary<DataType.HeroType, string>();
    private Dictionary<DataType.HeroType, CharacterData[]> characterTable = new Dictionary<DataType.HeroType, CharacterData[]>();

    private DataManager()
    {
        userData = new UserData();
        serverData = new ServerData();
        characterDataManager = new CharacterDataManager();

        // Each hero has a name and one row per level, from level 1.
        JsonData table = JsonIO.getTextToJsonData(Resources.Load<TextAsset>("Table/character").text);
        for (int i = 0; i < table.Count; i++)
        {
            DataType.HeroType type = (DataType.HeroType)Enum.Parse(typeof(DataType.HeroType), (string)table[i]["type"]);
            JsonData levels = table[i]["levels"];
            characterNames[type] = (string)table[i]["name"];
            characterTable[type] = new CharacterData[levels.Count];
            for (int level = 0; level < levels.Count; level++)
            {
                characterTable[type][level] = new CharacterData(levels[level]);
            }
        }
    }

    /// <summary>
    /// Empty for a hero the table does not hold.
    /// </summary>
    public string GetCharacterName(DataType.HeroType type)
    {
        string name;
        return characterNames.TryGetValue(type, out name) ? name : string.Empty;
    }

    /// <summary>
    /// Null for a hero or level the table does not hold.
    /// </summary>
    public CharacterData GetCharacterTableData(DataType.HeroType type, int level)
    {
        CharacterData[] levels;
        if (characterTable.TryGetValue(type, out levels) && level >= 1 && level <= levels.Length)
        {
            return levels[level - 1];
        }
        return null;
    }

    public HttpData_Character GetCharacterInvenData(int character_id)
    {
        return userData.characterInven.GetCharacterInvenData(character_id);
    }
}
