/*
 * Keeps the user's option flags and a facebook string, read from and written to a "setting" JSON
 * object. FromJson hands that object to parse only when the key exists and is not null, and parse
 * changes no shared data.
 */
using UnityEngine;
using System;
using LitJson;

public class OptionSetting {
	private bool effect_sound;
	private bool bgm;
	private bool push_alarm;
	private string facebook;


	//기본 옵션셋팅 
	public OptionSetting() {
		// Until parse runs, every option is off and facebook is null, and ToJson writes these
		// defaults.
		this.effect_sound 	 = false;
		this.bgm 			 = false;
		this.push_alarm 	 = false;
		this.facebook 		 = null ;
	}

	public void parse(JsonData jsonData)
	{
		// A null object leaves the current values as they are.
		if (jsonData == null) {
			return;
		}
		effect_sound 		= JsonIO.getBoolValue(jsonData, "effect_sound", false);
		bgm					= JsonIO.getBoolValue(jsonData, "bgm", false);
		push_alarm			= JsonIO.getBoolValue(jsonData, "push_alarm", false);
		facebook			= JsonIO.getStringValue(jsonData, "facebook", null);

	}

	public void ToJson(JsonWriter writer)
	{
		writer.WritePropertyName("setting");
		writer.WriteObjectStart();
		writer.WritePropertyName("effect_sound");
		writer.Write(effect_sound);
		writer.WritePropertyName("bgm");
		writer.Write(this.bgm);
		writer.WritePropertyName("push_alarm");
		writer.Write(this.push_alarm);
		writer.WritePropertyName("facebook");
		writer.Write(this.facebook);
		writer.WriteObjectEnd();
	}

	public void FromJson(JsonData jsonData)
	{
		if (jsonData.Keys.Contains("setting") && jsonData["setting"] != null) {
			parse(jsonData["setting"]);
		}
	}
}
