// The game server's stand-in: the real server is not rebuilt. A small HTTP program that takes
// POST /<protocol> with a JSON body and answers in JSON from its own data files (store.json,
// gifts.json); it keeps what set_use_character and set_use_costume were sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;

public class GameServer
{
    readonly HttpListener listener = new HttpListener();
    readonly JsonData store = Read("store.json");
    readonly JsonData gifts = Read("gifts.json");

    /// <summary>
    /// The hero in use, and each hero's costume key, as the game last set them.
    /// </summary>
    public int use_character_id;
    public readonly Dictionary<int, int> customizing_keys = new Dictionary<int, int>();

    public static void Main(string[] args)
    {
        string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8300/";
        new GameServer(address).Start();
        Console.WriteLine("Game server stand-in on " + address);
        Thread.Sleep(Timeout.Infinite);
    }

    public GameServer(string address)
    {
        listener.Prefixes.Add(address);
    }

    static JsonData Read(string file)
    {
        return JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file)));
    }

    public void Start()
    {
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context = await listener.GetContextAsync();
            JsonData reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                reply = Answer(context.Request.Url.AbsolutePath.Trim('/'), JsonMapper.ToObject(body));
            }
            catch (Exception e)
            {
                reply = Error(e.Message);
            }
            context.Response.StatusCode = reply.Keys.Contains("error") ? 400 : 200;
            context.Response.ContentType = "application/json";
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJson());
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    JsonData Answer(string protocol, JsonData request)
    {
        switch (protocol)
        {
            case "get_store_item_list":
                return store;
            case "get_giftbox":
                return gifts;
            case "set_use_character":
                if (Sells((int)request["character_id"]) == false)
                {
                    return Error("no such hero");
                }
                use_character_id = (int)request["character_id"];
                return request;
            case "set_use_costume":
                if (Sells((int)request["character_type"]) == false)
                {
                    return Error("no such hero");
                }
                customizing_keys[(int)request["character_type"]] = (int)request["customizing_key"];
                return request;
        }
        return Error("unknown protocol: " + protocol);
    }

    bool Sells(int hero)
    {
        JsonData heroes = store["store_item_list"]["store_characters"];
        for (int i = 0; i < heroes.Count; ++i)
        {
            if ((int)heroes[i]["value"] == hero)
            {
                return true;
            }
        }
        return false;
    }

    static JsonData Error(string message)
    {
        JsonData error = new JsonData();
        error["error"] = message;
        return error;
    }
}
