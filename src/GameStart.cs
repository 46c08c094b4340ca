using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The boot scene's start: loads the save, asks the server for the gift box and the store, then
/// opens the character room. Quitting saves the profile.
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        UserData userData = DataManager.instance.userData;
        userData.myInfo.Load();
        userData.characterInven.Load();
        userData.costumeInven.Load();
        userData.postBox.Load();

        // In no-network mode the gift box stays as PostBox.Load read it.
        if (Global.instance.isNoneNetworkMode == false)
        {
            Http_GetPostBox.Request((data, error) => { });
        }

        Http_GetStoreItemList.Request((data, error) =>
        {
            if (error != null)
            {
                Debug.LogError(error);
                return;
            }
            SceneManager.LoadScene("CharacterInventory");
        });
    }

    void OnApplicationQuit()
    {
        DataManager.instance.userData.myInfo.Save();
    }
}
