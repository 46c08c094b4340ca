/*
 * Reads the server's heart refill cap, heart charge interval and challenge ticket cap, and passes
 * the two heart values to the shared heart data on every parse, using 0 for a missing key.
 * FromJson unwraps a "charge_money_info" object for parse, and ToJson writes one back.
 */
using UnityEngine;
using System;
using LitJson;

public class ChargeMoneyInfo {
	public int max_refill_heart 				= 0;
	public int heart_charge_seconds 			= 0;
	public int max_refill_challenge_ticket 		= 0;

	public ChargeMoneyInfo() {
	}

	public void parse(JsonData jsonData)
	{
		max_refill_heart 				= JsonIO.getIntValue(jsonData, "max_refill_heart", 0);
		heart_charge_seconds			= JsonIO.getIntValue(jsonData, "heart_charge_seconds", 0);
		max_refill_challenge_ticket		= JsonIO.getIntValue(jsonData, "max_refill_challenge_ticket", 0);

		DataManager.instance.userData.heart.SetHeartInfo(max_refill_heart, heart_charge_seconds);
	}

	public void ToJson(JsonWriter writer)
	{
		writer.WritePropertyName("charge_money_info");
		writer.WriteObjectStart();

		writer.WritePropertyName("max_refill_heart");
		// Both heart values are read back from the heart data, not from this object's fields, so
		// later changes made there are what get written.
		writer.Write(DataManager.instance.userData.heart.GetMaxCount());

		writer.WritePropertyName("heart_charge_seconds");
		writer.Write(DataManager.instance.userData.heart.GetChargeCoolTime());

		writer.WritePropertyName("max_refill_challenge_ticket");
		writer.Write(max_refill_challenge_ticket);
		
		writer.WriteObjectEnd();
	}

	public void FromJson(JsonData jsonData)
	{
		if (jsonData.Keys.Contains("charge_money_info") && jsonData["charge_money_info"] != null) {
			parse(jsonData["charge_money_info"]);
		}
	}
}
