using System;
using LitJson;

public class Account {
    /// <summary>
    /// 구글, 페이스북 로그인 아이디
    /// </summary>
    public string account_id;

    public Account() {
        account_id = null;
    }
	/// <summary>
	/// 서버에서 받은 데이타 파싱
	/// </summary>
	public void parse(JsonData jsonData) {
        account_id = JsonIO.getStringValue(jsonData, "account_id", null);
        // Parsing also overwrites the shared user nickname, with null when "nick" is absent.
        DataManager.instance.userData.nick_name = JsonIO.getStringValue(jsonData, "nick", null);
    }

	/// <summary>
	/// 서버로 보낼 데이타 구성
	/// </summary>
	public void ToJson(JsonWriter writer)
	{
		writer.WritePropertyName("account");
		writer.WriteObjectStart();

		writer.WritePropertyName("account_id");
		writer.Write(this.account_id);

		writer.WriteObjectEnd ();
	}
	
	/// <summary>
	/// 리스폰으로 온 Json 데이타를 읽음
	/// </summary>
	/// <param name="jsonData"> 리스폰으로 받은 Json 데이타</param>
	public void FromJson(JsonData jsonData)
	{
		// A response without this key leaves account_id as it was.
		if (jsonData.Keys.Contains ("account") == false) {
			return;
		}
		
		// A present key whose value is JSON null is also skipped, so parse never receives null.
		if(jsonData["account"] == null) {
			return;
		}
		
		parse (jsonData ["account"]);
	}
}
