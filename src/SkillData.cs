/*
 * Describes one skill row of a table. The constructor reads the "type" and "trigger" strings and
 * turns them into the enums with Enum.Parse, then takes "name" as the format. For example,
 * "MAGNET" gives SkillType.MAGNET, which is 3. Text that is neither a member's name nor a number
 * throws, and so does a missing key.
 */
using System;
using LitJson;

namespace DataTable
{
    public class SkillData
    {
        public enum TriggerType
        {
            None,
            Passive,
            Active,
        }

        public enum SkillType
        {
            NONE = 0,

            FISH_BONUS,
            SCORE_UP,
            MAGNET,
            BARRIER,
            DASH,
            HEART_SAVE,
        }

        public SkillType type;
        public TriggerType trigger;

        /// <summary>
        /// A format whose {0} takes the skill's value.
        /// </summary>
        public string name;

        public SkillData(JsonData jsonData)
        {
            type = (SkillType)Enum.Parse(typeof(SkillType), (string)jsonData["type"]);
            trigger = (TriggerType)Enum.Parse(typeof(TriggerType), (string)jsonData["trigger"]);
            name = (string)jsonData["name"];
        }
    }
}
