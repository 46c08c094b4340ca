/*
 * Mirrors the user's currencies and tickets from a "money" JSON object into the shared user data
 * and writes the same fields back. parse reads each value with -1 as the missing marker and
 * updates only the stores whose value is 0 or more. Heart, fish, gem and upgrade material stores
 * are saved after being set. FromJson unwraps "money" first, while the JsonData constructor parses
 * its argument directly.
 */
using UnityEngine;
using System;
using LitJson;

public class UserMoney {
	public int 		heart;
	public int 		cash;
	public int		fish;
	public int		levelup_material;
	public int 		left_next_charge_heart_seconds;
	public int 		left_gold_heart_turn;
	public int 		challenge_ticket;
	public int 		competition_ticket;

	public UserMoney() {
		heart				= 0;
		cash				= 0;
		fish				= 0;
		levelup_material	= 0;
		left_next_charge_heart_seconds = 0;
		left_gold_heart_turn 	= 0;
		challenge_ticket	= 0;
		competition_ticket	= 0;
	}

	/// <summary>
	/// With null input parse returns at once, and every field keeps the int default 0.
	/// </summary>
	public UserMoney(JsonData jsonData) {
		parse(jsonData);
	}
	
	public void parse(JsonData jsonData)
	{
		if (jsonData == null) {
			return;
		}

		// A reply holding only "cash": 50 sets the gem amount to 50. Every other field becomes -1,
		// and hearts, fish, material and tickets stay unchanged in the shared data.
		cash				= JsonIO.getIntValue(jsonData, "cash", -1);
		fish				= JsonIO.getIntValue(jsonData, "fish", -1);
		heart				= JsonIO.getIntValue(jsonData, "heart", -1);
		levelup_material	= JsonIO.getIntValue(jsonData, "levelup_material", -1);		
		challenge_ticket	= JsonIO.getIntValue(jsonData, "challenge_ticket", -1);
		competition_ticket	= JsonIO.getIntValue(jsonData, "competition_ticket", -1);		

		//하트 다음 충전 시간(초단위), 황금 하트 소비 턴수
		left_next_charge_heart_seconds 	= JsonIO.getIntValue(jsonData,"left_next_charge_heart_seconds", -1);
		left_gold_heart_turn 			= JsonIO.getIntValue(jsonData,"left_gold_heart_turn", -1);

		// The charge timer and gold heart turn are applied only inside this block. They are
		// ignored when "heart" is missing, even if they are present themselves.
		if (heart >= 0) {
			DataManager.instance.userData.heart.SetCurCount(heart);
			if (left_next_charge_heart_seconds >= 0) {
				DataManager.instance.userData.heart.SetNextChargeTime(left_next_charge_heart_seconds);
			}
			if (left_gold_heart_turn >= 0) {
				DataManager.instance.userData.heart.SetGoldHeartIndex(left_gold_heart_turn);
			}
			DataManager.instance.userData.heart.Save();
		}
		
		if(fish >= 0){
			DataManager.instance.userData.fish.SetAmount(fish);
            DataManager.instance.userData.fish.Save();
        }
        
        if(cash >= 0){
			// The "cash" value goes into the gem store.
			DataManager.instance.userData.gem.SetAmount(cash);
			DataManager.instance.userData.gem.Save();
        }
        
        if (levelup_material >= 0) {
			DataManager.instance.userData.upgrade_material.SetAmount(levelup_material);
			DataManager.instance.userData.upgrade_material.Save();
        }
        
        if (challenge_ticket >= 0) {
			// Both ticket counts are set here without a Save call.
			DataManager.instance.userData.ticket_C.SetCount(challenge_ticket);
        }

        if (competition_ticket >= 0) {
			DataManager.instance.userData.ticket_R.SetCount(competition_ticket);
		}
	}

	public void ToJson(JsonWriter writer)
	{
		writer.WritePropertyName("money");
		writer.WriteObjectStart();
		writer.WritePropertyName("cash");
		// Fields are written as last parsed, so a key missing from the last reply goes out as -1.
		writer.Write(cash);
		writer.WritePropertyName("fish");
		writer.Write(this.fish);
		writer.WritePropertyName("heart");
		writer.Write(this.heart);
		writer.WritePropertyName("levelup_material");
		writer.Write(levelup_material);
		writer.WritePropertyName("left_next_charge_heart_seconds");
		writer.Write(this.left_next_charge_heart_seconds);
		writer.WritePropertyName("left_gold_heart_turn");
		writer.Write(this.left_gold_heart_turn);
		writer.WritePropertyName("challenge_ticket");
		writer.Write(challenge_ticket);
		writer.WritePropertyName("competition_ticket");
		writer.Write(competition_ticket);
		writer.WriteObjectEnd();
	}

	public void FromJson(JsonData jsonData)
	{
		if (jsonData.Keys.Contains("money") && jsonData["money"] != null) {
			parse(jsonData["money"]);
		}
	}
}
