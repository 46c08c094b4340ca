/*
 * Copies item counts from an "item" JSON object into the shared item inventory and writes the same
 * fields back. FromJson unwraps the object for parse, which sets barrier, magnet and time-add
 * counts, then saves the inventory.
 */
using UnityEngine;
using System;
using LitJson;

public class UserGameItem {

	public int		gold_heart;
	public int		barrier;
	public int		magnet;
	public int		time_add;

	public UserGameItem() {
		gold_heart	= 0;
		barrier 	= 0;
		magnet 		= 0;
		time_add	= 0;
	}

	public void parse(JsonData jsonData)
	{
		if (jsonData == null) {
			return;
		}

		// -1 is the fallback for a missing key. Such counts are not pushed to the inventory, but
		// the field stays -1 and ToJson writes it out.
		barrier		= JsonIO.getIntValue(jsonData, "barrier", -1);	
		magnet		= JsonIO.getIntValue(jsonData, "magnet", -1);
		// The JSON key "double_score" maps to the TIME_ADD count.
		time_add	= JsonIO.getIntValue(jsonData, "double_score", -1);

		if ( barrier >= 0) {
			DataManager.instance.userData.itemInven.SetCount(GameItemManager.TYPE.BARRIER, barrier);
		}

		if ( magnet >= 0) {
			DataManager.instance.userData.itemInven.SetCount(GameItemManager.TYPE.MAGNET, magnet);
		}

		if ( time_add >= 0) {
			DataManager.instance.userData.itemInven.SetCount(GameItemManager.TYPE.TIME_ADD, time_add);
		}

		DataManager.instance.userData.itemInven.Save ();
	}

	public void ToJson(JsonWriter writer)
	{
		writer.WritePropertyName("item");
		writer.WriteObjectStart();
		writer.WritePropertyName("barrier");
		writer.Write(barrier);
		writer.WritePropertyName("magnet");
		writer.Write(magnet);
		writer.WritePropertyName("double_score");
		writer.Write(time_add);
		writer.WriteObjectEnd();
	}

	public void FromJson(JsonData jsonData)
	{
		if(jsonData.Keys.Contains("item") && jsonData["item"] != null) {
			parse(jsonData["item"]);
		}
	}
}
