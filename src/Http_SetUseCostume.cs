/*
 * Sends "set_use_costume" with character_type and customizing_key in a JSON body, through the
 * instance GetInstance returns. Request sets that instance's async flag before request stores the
 * callback, builds the body and sends it.
 */
using LitJson;

public class Http_SetUseCostume : BaseProtocol<Http_SetUseCostume, HttpData_SetUseCostume>
{
	public static void Request(int character_type, int customizing_key, System.Action<object, string> resultAction, bool async = false)
	{
		GetInstance().m_async = async;
		GetInstance().request(character_type, customizing_key, resultAction);
	}

	/// <summary>
	/// A customizing_key of 0 takes the hero's costume off.
	/// </summary>
	public void request(int character_type, int customizing_key, System.Action<object, string> resultAction)
	{
		m_resultAction = resultAction;
		JsonData param = new JsonData();
		param["character_type"] = character_type;
		param["customizing_key"] = customizing_key;
		BaseRequest("set_use_costume", receive, param).send(null, null);
	}

	void receive(JsonData jsonData)
	{
	}
}
