/*
 * Fills the user's post box from a gift list response: construction replaces the post box with an
 * empty one, then parse adds one PostData per entry.
 */
using UnityEngine;
using LitJson;

public class HttpData_GetPostBox : IData {
    public HttpData_GetPostBox() {
        DataManager.instance.userData.postBox = new PostBox();
    }
    public void parse(JsonData jsonData) {
        if (jsonData == null) {
            return;
        }

        if (jsonData.Keys.Contains("gift_list") && jsonData["gift_list"] != null) {
            JsonData giftList = jsonData["gift_list"];

            for (int i = 0, length = giftList.Count; i < length; ++i) {
                DataManager.instance.userData.postBox.AddPost(new PostData(giftList[i]));
            }
            // Saved once, after every entry is added; skipped when gift_list is missing or null.
            DataManager.instance.userData.postBox.Save();
        }
    }
}
