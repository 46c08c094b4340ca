/*
 * Fills the info panel for the hero picked in the inventory. CardInfo sets the name and level
 * pips, and BuyCharacterCardInfo also loads the hero's UI skeleton. CharacterCardInfo looks up the
 * owned hero and its worn costume, loads the skeleton with that skin, lists skill names by trigger
 * type and sets the buttons. The manager calls Init on each selection and calls
 * UpdateCharacterInfo alone when the hero in use changes, so Init must have run first to store the
 * type, level and inventory data.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DataTable;

public class CardInfo : MonoBehaviour
{
    protected CharacterInventorySceneManager characterManage;
    public Transform characterParent;
    public Text characterNameText;
    public GameObject[] levelImage = new GameObject[5];

    /// <summary>
    /// Uses the same pip rule as CharacterCard: cardLevel 2 lights only levelImage[1], and a level
    /// of 0 or below lights none.
    /// </summary>
    public virtual void Init(CharacterInventorySceneManager _characterManage, DataType.HeroType cardType, int cardLevel)
    {
        characterManage = _characterManage;
        characterNameText.text = DataManager.instance.GetCharacterName(cardType);

        for (int i = 0; i < levelImage.Length; i++)
        {
            if (i + 1 == cardLevel)
            {
                levelImage[i].SetActive(true);
            }
            else
            {
                levelImage[i].SetActive(false);
            }
        }
    }
}

public class BuyCharacterCardInfo : CardInfo
{
    public override void Init(CharacterInventorySceneManager _characterManage, DataType.HeroType cardType, int cardLevel)
    {
        base.Init(_characterManage, cardType, cardLevel);
        
        SetCharacterInfo(cardType);
    }

    protected void SetCharacterInfo(DataType.HeroType cardType)
    {
        characterParent.GetComponent<HeroSkeletonLoader>().LoadUICharacter(cardType);
    }
}

public class CharacterCardInfo : CardInfo
{
    public Text activeSkillName;
    public Text passiveSkillName;

    [HideInInspector]
    public CharacterCard currentCard;

    public GameObject btnGroup;
    public Button btnCharacterSet;

    /// <summary>
    /// Kept so UpdateCharacterInfo can be called again without arguments.
    /// </summary>
    DataType.HeroType cardType;
    int cardLevel;

    HttpData_Character characterData;
    HttpData_Costume costumeData;

    public override void Init(CharacterInventorySceneManager _characterManage, DataType.HeroType _cardType, int _cardLevel)
    {
        cardType = _cardType;
        cardLevel = _cardLevel;

        base.Init(_characterManage, cardType, cardLevel);

        // The hero type's int value serves as the inventory id.
        characterData = DataManager.instance.userData.characterInven.GetCharacterInvenData((int)cardType);
        if(characterData != null) {
            // A hero that is not in the inventory wears no costume.
            costumeData = DataManager.instance.userData.costumeInven.GetCostumeInvenData(characterData.customizing_key);
        }
        else {
            costumeData = null;
        }

        UpdateCharacterInfo();
    }

    public void UpdateCharacterInfo()
    {
        // Both texts are cleared first because SetSkillNameText appends to them. Without this, a
        // second call would add the names again.
        passiveSkillName.text = String.Empty;
        activeSkillName.text = String.Empty;

        SetCharacterInfo(cardType);
        SetCharacterSkill(cardType, cardLevel);

        // btnGroup may be left unassigned, in which case no button is touched.
        if (btnGroup != null)
        {
            if (cardLevel > 0)
            {
                btnGroup.SetActive(true);
            }
            else
            {
                btnGroup.SetActive(false);
            }

            // A hero that is not in the inventory has no characterData; its btnGroup is hidden.
            if (characterData != null && characterData.character_id == (int)Global.instance.characterType)
            {
                btnCharacterSet.interactable = false;
            }
            else
            {
                btnCharacterSet.interactable = true;
            }
        }
    }

    /// <summary>
    /// Uses the worn costume's skin_key when Init found one, and the default look otherwise.
    /// </summary>
    protected void SetCharacterInfo(DataType.HeroType cardType)
    {

        if (costumeData != null)
        {
            characterParent.GetComponent<HeroSkeletonLoader>().LoadUICharacterWithSkin(cardType, costumeData.skin_key);
        }
        else
        {
            characterParent.GetComponent<HeroSkeletonLoader>().LoadUICharacter(cardType);
        }
    }

    /// <summary>
    /// Reads the first three skill and pos slots of the table row for this type and level, where a
    /// skill id of 0 or less marks an empty slot. When there is no row, both texts end up as "-".
    /// </summary>
    private void SetCharacterSkill(DataType.HeroType cardType, int cardLevel)
    {
        CharacterData charTable = DataManager.instance.GetCharacterTableData(cardType, cardLevel);

        if (charTable != null)
        {
            for (int i = 0; i < 3; i++)
            {
                if(charTable.skill[i] > 0)
                {
                    SetSkillNameText(charTable.skill[i], charTable.pos[i]);
                }
            }
        }

        

        if (passiveSkillName.text == string.Empty)
        {
            passiveSkillName.text = "-";
        }
        if(activeSkillName.text == string.Empty)
        {
            activeSkillName.text = "-";
        }
    }

    /// <summary>
    /// The skill name acts as a format string with pos as its {0} argument, so for pos 2.5 the
    /// "{0}" in the name becomes "2.5". With pos 0 or less, the name is used as is.
    /// </summary>
    private void SetSkillNameText(int skill_no, float pos)
    {
        SkillData.TriggerType trType = SkillData.TriggerType.None;
        string name = null;
        string skillName = string.Empty;

        trType = DataManager.instance.characterDataManager.skillTable.GetSkillTriggerType((SkillData.SkillType)skill_no);
        name = DataManager.instance.characterDataManager.skillTable.GetSkillName((SkillData.SkillType)skill_no);

        if (pos > 0)
        {
            skillName = string.Format(name, pos);
        }
        else
        {
            skillName = name;
        }

        // Trigger types other than Passive and Active are not shown. A newline goes only between
        // names, so two passive skills give two lines with no blank one.
        switch (trType)
        {
            case SkillData.TriggerType.Passive:
                if (passiveSkillName.text.Length > 0)
                {
                    passiveSkillName.text += "\n";
                }

                passiveSkillName.text += skillName;
                break;
            case SkillData.TriggerType.Active:
                if (activeSkillName.text.Length > 0)
                {
                    activeSkillName.text += "\n";
                }
                activeSkillName.text += skillName;
                break;
        }
    }
}
