/*
 * Indexes skill rows by their SkillType so callers can look up a skill's trigger and name format.
 * The constructor walks the table array in order, so a later row with the same type replaces the
 * earlier one. A type with no row gives TriggerType.None and an empty name.
 */
using System.Collections.Generic;
using LitJson;

namespace DataTable
{
    /// <summary>
    /// The skills of Resources/Table/skill.json.
    /// </summary>
    public class SkillTable
    {
        private Dictionary<SkillData.SkillType, SkillData> skills = new Dictionary<SkillData.SkillType, SkillData>();

        public SkillTable(JsonData table)
        {
            for (int i = 0; i < table.Count; i++)
            {
                SkillData skill = new SkillData(table[i]);
                skills[skill.type] = skill;
            }
        }

        public SkillData.TriggerType GetSkillTriggerType(SkillData.SkillType type)
        {
            SkillData skill;
            return skills.TryGetValue(type, out skill) ? skill.trigger : SkillData.TriggerType.None;
        }

        public string GetSkillName(SkillData.SkillType type)
        {
            SkillData skill;
            return skills.TryGetValue(type, out skill) ? skill.name : string.Empty;
        }
    }
}
