using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The game keeps singletons, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestGame
{
    static GameServer server;
    static string address;

    /// <summary>
    /// The game server's stand-in on a free loopback port, started once; the game is pointed at it.
    /// </summary>
    public static GameServer Server()
    {
        if (server == null)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            server = new GameServer(address);
            server.Start();
        }
        Global.instance.server_url = address;
        return server;
    }

    /// <summary>
    /// No objects, a new save folder and a player with nothing saved yet.
    /// </summary>
    public static UserData Reset(bool noNetwork = false)
    {
        Host.Reset();
        string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
        Host.SetSaveFolder(folder);
        Global.instance.isNoneNetworkMode = noNetwork;
        Global.instance.giftBoxCount = 0;
        DataManager.instance.userData = new UserData();
        return DataManager.instance.userData;
    }

    /// <summary>
    /// The example's sample save and the server stand-in, started from the boot scene as the
    /// example starts: the character room is open.
    /// </summary>
    public static CharacterInventorySceneManager Room()
    {
        Reset();
        Server();
        Directory.CreateDirectory(Application.persistentDataPath);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "save", "my_info.json"), Path.Combine(Application.persistentDataPath, "my_info.json"));
        Scenes.Register();
        Scenes.Boot();
        return CharacterInventorySceneManager.instance;
    }

    public static T[] Cards<T>(RectTransform grid)
    {
        T[] cards = new T[grid.childCount];
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i] = grid.GetChild(i).GetComponent<T>();
        }
        return cards;
    }
}
