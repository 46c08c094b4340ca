using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// One protocol's POST to the game server; send waits for the reply and hands it on.
/// </summary>
public class WWWRequest
{
    private string url;
    private string body;
    private System.Action<WWW> onReply;

    public WWWRequest(string _url, string _body, System.Action<WWW> _onReply)
    {
        url = _url;
        body = _body;
        onReply = _onReply;
    }

    /// <summary>
    /// Null postData sends the request's own JSON body.
    /// </summary>
    public void send(byte[] postData, Dictionary<string, string> headers)
    {
        WWW www = new WWW(url, postData != null ? postData : Encoding.UTF8.GetBytes(body), headers);
        while (www.isDone == false)
        {
            Thread.Sleep(1);
        }
        onReply(www);
    }
}
