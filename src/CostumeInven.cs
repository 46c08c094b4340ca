using System.Collections.Generic;

/// <summary>
/// The costume cards the player owns, as the saved costume list holds them.
/// </summary>
public class CostumeInven
{
    private List<HttpData_Costume> costume_list = new List<HttpData_Costume>();

    public void Load()
    {
        costume_list = DataManager.instance.userData.myInfo.costumeList.costume_list;
    }

    /// <summary>
    /// Null when no costume has that key.
    /// </summary>
    public HttpData_Costume GetCostumeInvenData(int key)
    {
        return costume_list.Find(costume => costume.key == key);
    }

    /// <summary>
    /// A copy of the list, so callers may sort it.
    /// </summary>
    public List<HttpData_Costume> GetCostumeInvenDataAll()
    {
        return new List<HttpData_Costume>(costume_list);
    }
}
