// Stand-in for Unity's engine (WWW): Unity is a host that is not rebuilt. It makes a real HTTP POST.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task task;

        public string text { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            task = Post(url, postData, headers);
        }

        async Task Post(string url, byte[] postData, Dictionary<string, string> headers)
        {
            // Null postData throws here, so the task ends faulted with error and text null;
            // Unity's WWW instead makes a GET when postData is null.
            ByteArrayContent content = new ByteArrayContent(postData);
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            try
            {
                HttpResponseMessage response = await client.PostAsync(url, content);
                text = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode == false)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (HttpRequestException e)
            {
                error = e.Message;
            }
        }
    }
}
