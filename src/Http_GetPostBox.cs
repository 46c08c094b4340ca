/*
 * Sends a get_giftbox request through the shared singleton and returns its stored data, or null
 * when there is none.
 */
using UnityEngine;
using LitJson;


public class Http_GetPostBox : BaseProtocol<Http_GetPostBox, HttpData_GetPostBox>
{
	public static void Request(System.Action<object, string> resultAction, bool async = false)
	{   
		// The async flag is set on the singleton before request runs, so this send uses it.
		GetInstance().m_async = async;
		Http_GetPostBox.GetInstance().request(resultAction);
	}

	public void request(System.Action<object, string> resultAction)
	{   
		m_resultAction = resultAction;
		WWWRequest request = BaseRequest("get_giftbox", receive, null); 
        
		// When BaseRequest gives no request, nothing is sent.
		if (request == null)
        {
            return;
        }
        request.send(null, null);
	}

	void receive(JsonData jsonData)
	{
	}

	public static HttpData_GetPostBox GetData()
    {
		if (GetInstance() == null || GetInstance().m_data == null)
        {
            return null;
        }
		return GetInstance().m_data;
	}
}
