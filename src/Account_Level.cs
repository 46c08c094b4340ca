using System;
using LitJson;

public class Account_Level {
    /// <summary>
    /// 현재 경험치
    /// </summary>
    public int exp;

    /// <summary>
    /// 레벨업 필요 경험치
    /// </summary>
    public int max_exp;

    /// <summary>
    /// 레벨
    /// </summary>
    public int level;

    public Account_Level() {
        exp = 0;
        max_exp = 0;
        level = 0;
    }
	/// <summary>
	/// 서버에서 받은 데이타 파싱
	/// </summary>
	public void parse(JsonData jsonData) {
        // Missing fields fall back to 0, so a partial object resets the omitted values.
        exp = JsonIO.getIntValue(jsonData, "exp", 0);
        max_exp = JsonIO.getIntValue(jsonData, "max_exp", 0);
        level = JsonIO.getIntValue(jsonData, "level", 0);

        // Each parse pushes the values into the shared user level record and saves it, in level,
        // exp, max_exp order.
        DataManager.instance.userData.account_level.SetValues(level, exp, max_exp);
        DataManager.instance.userData.account_level.Save();
    }

	/// <summary>
	/// 서버로 보낼 데이타 구성
	/// </summary>
	public void ToJson(JsonWriter writer)
	{
		writer.WritePropertyName("account_level");
		writer.WriteObjectStart();

		writer.WritePropertyName("exp");
		writer.Write(this.exp);

		writer.WritePropertyName("max_exp");
		writer.Write(this.max_exp);

		writer.WritePropertyName("level");
		writer.Write(this.level);

		writer.WriteObjectEnd ();
	}
	
	/// <summary>
	/// 리스폰으로 온 Json 데이타를 읽음
	/// </summary>
	/// <param name="jsonData"> 리스폰으로 받은 Json 데이타</param>
	public void FromJson(JsonData jsonData)
	{
		// A response without this key leaves the level fields and the saved record unchanged.
		if (jsonData.Keys.Contains ("account_level") == false) {
			return;
		}
		
		if(jsonData["account_level"] == null) {
			return;
		}
		
		parse (jsonData ["account_level"]);
	}
}
