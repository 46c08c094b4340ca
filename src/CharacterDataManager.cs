using System.Collections.Generic;
using UnityEngine;

namespace DataTable
{
    public class CharacterDataManager
    {
        public SkillTable skillTable;

        public CharacterDataManager()
        {
            skillTable = new SkillTable(JsonIO.getTextToJsonData(Resources.Load<TextAsset>("Table/skill").text));
        }

        /// <summary>
        /// The store entry that sells value (a hero id), null when there is none.
        /// </summary>
        public HttpData_StoreItem FindStoreItemByValue(List<HttpData_StoreItem> storeItemList, int value)
        {
            return storeItemList.Find(item => item.value == value);
        }
    }
}
