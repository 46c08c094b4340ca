/*
 * Keeps a mailbox of gift posts and stores it as JSON under the "post_box" entry of "user_data".
 * Each post is an item type and count with a reason, an id and a date. The AddPost overloads all
 * end in AddPost(PostData), which appends the post, raises last_post_id to the highest id seen and
 * copies the count into Global.instance.giftBoxCount. OpenPost hands a post's item to the user
 * data and removes it, and PostData converts single posts to and from JSON.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System;
using System.Globalization;

public class PostBox
{
    public List<PostData> data;
    /// <summary>
    /// Highest gift id seen so far. New local posts take the next number, so their ids stay unique
    /// as long as this value is not lowered.
    /// </summary>
    public int last_post_id;

    public PostBox()
    {
        data = new List<PostData>();
        last_post_id = 0;
    }

    public void Load()
    {
        // The stored box is read only in no-network mode; otherwise the list is left as it is.
        if (Global.instance.isNoneNetworkMode)
        {
            LoadFromFile();
        }
    }
    public void RemoveData()
    {
        data.Clear();
        Save();
    }
    void LoadFromFile()
    {
        string res = Util.ES2Load<string>("user_data", "post_box");
        // When nothing is stored yet, the current box is written so that later loads find an
        // entry.
        if(res == null)
        {
            Save();
            return;
        }
        JsonData jsonData = JsonIO.getTextToJsonData(res);

        if (jsonData == null)
        {
            return;
        }

        JsonData gift_data = JsonIO.getJsonData(jsonData, "data");
        if (gift_data != null)
        {
            for (int index = 0; index < gift_data.Count; ++index)
            {
                PostData post = AddPost(gift_data[index]);
                if (post.gift_id > last_post_id)
                {
                    last_post_id = post.gift_id;
                }
            }
        }
    }

    public void Save()
    {
        JsonWriter writer = new JsonWriter();
        writer.PrettyPrint = true;
        writer.WriteObjectStart();

        // DataToJson writes only the "data" array. last_post_id is not stored; on load it is
        // rebuilt from the highest gift_id.
        DataToJson(writer);

        writer.WriteObjectEnd();
        string data = (writer.TextWriter as System.IO.StringWriter).ToString();

        Util.ES2Save<string>("user_data", "post_box", data);
    }

    public void DataToJson(JsonWriter writer)
    {
        writer.WritePropertyName("data");
        writer.WriteArrayStart();
        for (int i = 0; i < data.Count; ++i)
        {
            PostData post_data = data[i];
            post_data.ToJson(writer);
        }
        writer.WriteArrayEnd();
    }

    public int GetCount()
    {
        return data.Count;
    }

    public PostData AddPost(JsonData jsonData)
    {
        PostData post_data = new PostData(jsonData);
        return AddPost(post_data);
    }

    public PostData AddPost(RewardData.REASON_TYPE _gift_type, DataType.Item _item_type, int _count)
    {
        PostData post_data = new PostData(_gift_type, _item_type, _count);
        // The pre-increment claims the next id. With last_post_id at 5, the new post gets 6, and
        // the later check in AddPost(PostData) leaves last_post_id at 6.
        post_data.gift_id = ++last_post_id;
        post_data.date = DateTime.UtcNow;
        return AddPost(post_data);
    }

    public PostData AddPost(PostData post)
    {
        data.Add(post);
        if (post.gift_id > last_post_id)
        {
            last_post_id = post.gift_id;
        }
        // Kept equal to the list size after each add.
        Global.instance.giftBoxCount = data.Count;
        return post;
    }

    public bool OpenPost(int post_id)
    {
        // Linear search by gift_id. The first match is applied and then removed, so posts sharing
        // an id need one call each. Returns false and changes nothing when no post has the id.
        for(int i=0; i<data.Count; ++i)
        {
            if (data[i].gift_id == post_id)
            {
                SendItem(data[i]);
                data.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public void SendItem(PostData data)
    {
        DataManager.instance.userData.ApplyItem(data);
    }
}

/// <summary>
/// One post. parse and ToJson use the same keys, with both enums stored as ints.
/// </summary>
public class PostData
{
    public RewardData.REASON_TYPE gift_type;
    public DataType.Item item_type;
    public int count;
    public int gift_id;
    private string strTime;
    public DateTime date;
    public DateTime endTime;

    public PostData()
    {

    }

    public PostData(JsonData jsonData)
    {
        parse(jsonData);
    }

    public PostData(RewardData.REASON_TYPE _gift_type, DataType.Item _item_type, int _count)
    {
        gift_type = _gift_type;
        item_type = _item_type;
        count = _count;
    }

    public void parse(JsonData jsonData)
    {
        gift_type = (RewardData.REASON_TYPE)JsonIO.getIntValue(jsonData, "gift_type", 0);
        item_type = (DataType.Item)JsonIO.getIntValue(jsonData, "item_type", 0);
        count = JsonIO.getIntValue(jsonData, "count", 0);
        gift_id = JsonIO.getIntValue(jsonData, "gift_id", 0);
        // A missing or empty date leaves date and endTime at DateTime.MinValue.
        if (jsonData.Keys.Contains("date"))
        {
            strTime = JsonIO.getStringValue(jsonData, "date", string.Empty);
            if (strTime.CompareTo(string.Empty) != 0)
            {
                // Text without a zone is UTC, as Save writes it. For example, a gift dated on the
                // 1st expires seven days later on the 8th.
                date = DateTime.Parse(strTime, null, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                endTime = date.AddDays(7);
            }
        }
    }

    public void ToJson(JsonWriter writer)
    {
        writer.WriteObjectStart();

        writer.WritePropertyName("gift_type");
        writer.Write((int)gift_type);

        writer.WritePropertyName("item_type");
        writer.Write((int)item_type);

        writer.WritePropertyName("count");
        writer.Write(count);

        writer.WritePropertyName("gift_id");
        writer.Write(gift_id);

        writer.WritePropertyName("date");
        // Written in UTC with the current culture's default format without marking the zone, and
        // read back as UTC; it may not parse under another culture.
        writer.Write(date.ToString());

        writer.WriteObjectEnd();
    }
}
