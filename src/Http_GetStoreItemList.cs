/*
 * Sends the "get_store_item_list" request with no parameters through the instance GetInstance
 * returns. Request sets that instance's async flag first, then request stores the callback and
 * sends.
 */
using LitJson;

public class Http_GetStoreItemList : BaseProtocol<Http_GetStoreItemList, HttpData_GetStoreItemList>
{
	public static void Request(System.Action<object, string> resultAction, bool async = false)
	{
		GetInstance().m_async = async;
		GetInstance().request(resultAction);
	}

	public void request(System.Action<object, string> resultAction)
	{
		m_resultAction = resultAction;
		BaseRequest("get_store_item_list", receive, null).send(null, null);
	}

	void receive(JsonData jsonData)
	{
	}

	public static HttpData_GetStoreItemList GetData()
	{
		// Null until a store list has arrived.
		return GetInstance().m_data;
	}
}
