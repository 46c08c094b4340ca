using System.IO;
using UnityEngine;
using Xunit;

// The game keeps singletons, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestGame
{
    /// <summary>
    /// A new save folder and a player with nothing saved yet.
    /// </summary>
    public static UserData Reset(bool noNetwork = false)
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        Host.SetSaveFolder(folder);
        Global.instance.isNoneNetworkMode = noNetwork;
        Global.instance.giftBoxCount = 0;
        DataManager.instance.userData = new UserData();
        return DataManager.instance.userData;
    }
}
