using System.Collections.Generic;

/// <summary>
/// The heroes the player owns, as the saved character list holds them.
/// </summary>
public class CharacterInven
{
    private List<HttpData_Character> character_list = new List<HttpData_Character>();

    public void Load()
    {
        character_list = DataManager.instance.userData.myInfo.characters.character_list;
    }

    /// <summary>
    /// Null when the hero is not owned.
    /// </summary>
    public HttpData_Character GetCharacterInvenData(int character_id)
    {
        return character_list.Find(character => character.character_id == character_id);
    }

    /// <summary>
    /// The owned hero's level, -1 when it is not owned.
    /// </summary>
    public int GetLevel(int character_id)
    {
        HttpData_Character character = GetCharacterInvenData(character_id);
        return character == null ? -1 : character.level;
    }
}
