/*
 * Sends "set_use_character" with a JSON body holding character_id, through the instance
 * GetInstance returns. Request sets its async flag, then request records the callback and sends.
 */
using LitJson;

public class Http_SetUseCharacter : BaseProtocol<Http_SetUseCharacter, HttpData_SetUseCharacter>
{
	public static void Request(int character_id, System.Action<object, string> resultAction, bool async = false)
	{
		GetInstance().m_async = async;
		GetInstance().request(character_id, resultAction);
	}

	public void request(int character_id, System.Action<object, string> resultAction)
	{
		m_resultAction = resultAction;
		JsonData param = new JsonData();
		param["character_id"] = character_id;
		BaseRequest("set_use_character", receive, param).send(null, null);
	}

	void receive(JsonData jsonData)
	{
	}
}
