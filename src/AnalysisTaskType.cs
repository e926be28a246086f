/*
 * Builds readable task text from the task tables. AnalysicToDescribe finds the task's table row
 * and its type row, then passes the type's rule string and localized template to jointDescribe.
 * jointDescribe splits the rule into mask/value pairs and swaps each placeholder for one of three
 * things: server progress, a raw table parameter, or a localized name looked up in other tables or
 * proxies. The static haveColor flag is set by AnalysicToDescribe and then read by jointDescribe
 * in the same call, so any other path into jointDescribe sees whatever the last call left there.
 */
using System.Collections.Generic;
using System;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;





public class AnalysisTaskType
{
    /// <summary>
    /// Holds one "mask/value" pair from a rule string. For example, "D_2/ReadTable_Hero" gives mask
    /// "D_2" and value "ReadTable_Hero".
    /// </summary>
    private class SplitRules
    {
        public string mask;
        public string value;
    }

    /// <summary>
    /// Being static, this value is shared by every call, and it stays set between calls until the
    /// next AnalysicToDescribe overwrites it.
    /// </summary>
    static bool haveColor = false;
    /// <summary>
    /// Builds the display text for a task by filling placeholders in the language string for its
    /// task type. Returns null when the task or its type is not found in the tables.
    /// </summary>
    public static string AnalysicToDescribe(NGTTaskItem task)
    {
        // The value -1 marks "no task row found". In that case the type lookup is skipped and the
        // method returns null.
        int id = -1;
        // Sub-type 2 sets a static flag that jointDescribe reads later. Both branches currently
        // produce the same text.
        if (task.subType == 2)
        {
            haveColor = true;
        }
        else
        {
            haveColor = false;
        }
        List<int> parameters = new List<int>();
        // The server's task ID is cast to int to look up the task table row. That row supplies the
        // type ID and the ordered parameter list that the D masks index into.
        SanGuo.DB.Task dbTask = DBStore.instance.getTask((int)task.taskID);
        
        if (dbTask != null)
        {
            id = dbTask.TypeID;
            parameters = dbTask.Parameters;
        }

        if (id != -1)
        {
            TaskType taskType = DBStore.instance.getTaskType(id);
            if (taskType != null)
            {
                // An empty or null rule makes jointDescribe return the template unchanged, with
                // every placeholder still in it.
                string rule = taskType.ClientRule;
                string describe = Game.GetLanguageByKey(taskType.LanguageID);
                // For task type 12, the D_2 Number parameter is shown as a hero colour name
                // instead of a raw number.
                if (taskType.ID == 12)//如果是学习技能 要取颜色
                {
                    return jointDescribe(rule, describe, task, parameters,true);
                }

                return jointDescribe(rule, describe, task, parameters);
            }
        }

        return null;
    }
    /// <summary>
    /// The rule is a comma list of "mask/value" pairs, and every mask needs a "_n" suffix. "S_n"
    /// fills [Sn] with server progress. "D_n" fills [Xn] from the table parameter n, counted from
    /// 1.
    /// </summary>
    private static string jointDescribe(string rule, string describe, NGTTaskItem task, List<int> parameters,bool bol = false)
    {
        PlayerProxy palyerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo playerBaseInfo = palyerProxy.playerBaseInfo;

        if (!string.IsNullOrEmpty(rule))
        {
            List<SplitRules> ruleList = new List<SplitRules>();
            // Each comma-separated entry must contain a '/', because item[1] is read with no
            // check. For example, "S_1/Number,D_3/Number" gives the pairs (S_1, Number) and (D_3,
            // Number).
            string[] ruleArr = rule.Split(',');
            for (int i = 0; i < ruleArr.Length; i++)
            {
                SplitRules sr = new SplitRules();
                string[] item = ruleArr[i].Split('/');
                sr.mask = item[0];
                sr.value = item[1];

                ruleList.Add(sr);
            }
 
            foreach (SplitRules sr in ruleList)
            {
                // The first character of the mask picks the data source, and the number after '_'
                // picks the placeholder. For example, "D_2" gives type D, number 2, placeholder
                // [X2] and parameters[1]. A mask with no '_' makes s[1] fail.
                string typeStr = sr.mask.Substring(0, 1);
                string[] s = sr.mask.Split('_');
                int maskNumberTemp = int.Parse(s[1]);
                string maskStr = string.Empty;
                // S masks whose value is anything other than "Number" leave their [Sn] placeholder
                // untouched.
                if (typeStr.Equals("S"))//读服务器
                {
                    maskStr = string.Format("[S{0}]", maskNumberTemp);
                    if (sr.value.Equals("Number"))
                    {
                        // Live progress is shown when the task is not yet done, when there are too
                        // few parameters, or for the two listed task IDs. Otherwise the third
                        // table parameter is shown as the target.
                        if (task.status == 0 || parameters.Count < 3 || task.taskID == 401002 || task.taskID == 402002)
                        {
                            // For example, with status 0 and count 3, "[S1]" becomes "3". For a
                            // finished task with at least three parameters, it becomes
                            // parameters[2] instead.
                            describe = describe.Replace(maskStr, task.count.ToString());
                        }
                        else
                        {
                            describe = describe.Replace(maskStr, parameters[2].ToString());
                        }
                    }
                }
                else if (typeStr.Equals("D"))//读本地
                {
                    // Masks that point past the parameter list are skipped, and their placeholder
                    // stays in the text.
                    if (maskNumberTemp <= parameters.Count)
                    {
                        maskStr = string.Format("[X{0}]", maskNumberTemp);
                        if (sr.value.Equals("Number"))
                        {
                            // bol is true only when the caller passed it for task type 12. For
                            // every other type, D_2 is handled like any other number.
                            if (bol && maskNumberTemp == 2)
                            {
                                // The parameter value is used as a key into the hero colour table.
                                // The key must exist there, or the indexer throws.
                                describe = describe.Replace(maskStr, Game.GetLanguageByKey(DBStore.instance.HeroEvolutionColorDic()[parameters[maskNumberTemp - 1]].DesLangId));
                            }
                            else
                            {
                                describe = describe.Replace(maskStr, parameters[maskNumberTemp - 1].ToString());
                            }
                        }
                        else if (sr.value.Equals("Position_Name"))
                        {
                            // The parameter is turned into a language key. For example, parameter
                            // 3 looks up "EquipPosition3".
                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(string.Format("EquipPosition{0}", parameters[maskNumberTemp - 1])));
                        }
                        else
                        {
                            string keyName = sr.value;

                            // "ReadTables" is checked before "ReadTable_", because any value
                            // beginning "ReadTables" would also match the more general prefix.
                            if (keyName.StartsWith("ReadTables"))
                            {
                                // The parameter here is a skill ID. The name shown comes from the
                                // player's own skill data, not from a static table.
                                int skillID = parameters[maskNumberTemp - 1];
                                SkillTreeProxy skillProxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                                // A skill the player does not have leaves the placeholder
                                // unchanged.
                                if (skillProxy.roleSkillDic.ContainsKey(skillID))
                                {
                                    SkillTreeProxy.RoleSkill role = skillProxy.roleSkillDic[skillID];
                                    // HandleInfo turns the player's skill entry into its current
                                    // skill data, and the shown name comes from that data's
                                    // curskill.
                                    CurrentSkillData csd = SkillItemComponent.HandleInfo(role);

                                    describe = describe.Replace(maskStr, Game.GetLanguageByKey(csd.curskill.NameID));
                                }
                            }
                            else if (keyName.StartsWith("EquipColor"))
                            {
                                // The parameter selects a colour language key. For example, 4
                                // looks up "Color4".
                                describe = describe.Replace(maskStr, Game.GetLanguageByKey(string.Format("Color{0}", parameters[maskNumberTemp - 1])));
                            }
                            else if (keyName.StartsWith("ArtifactStar"))
                            {
                                // The integer parameter is cast to float before formatting, so a
                                // parameter of 5 prints as "5".
                                describe = describe.Replace(maskStr, string.Format("{0}", (float)parameters[maskNumberTemp - 1]));
                            }
                            else if (keyName.StartsWith("ReadTable_"))
                            {
                                //读表
                                string[] param = sr.value.Split('_');
                                // The value is split on '_', so "ReadTable_Scene" gives param[1] =
                                // "Scene". A value such as "ReadTable_Item_ItemColor" also gives
                                // param[2].
                                if (param[1].Equals("Scene"))
                                {
                                    // When the scene, chapter, hero, coin or item row is not
                                    // found, the placeholder stays unchanged.
                                    SanGuo.DB.Scene scene = DBStore.instance.getScene(parameters[maskNumberTemp - 1]);
                                    if (scene != null)
                                    {
                                        if (!haveColor)
                                        {
                                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(scene.NameID));
                                        }
                                        else
                                        {
                                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(scene.NameID));
                                        }
                                    }
                                }
                                else if (param[1].Equals("Chapter"))
                                {
                                    SanGuo.DB.Chapter chapter = DBStore.instance.getChapter(parameters[maskNumberTemp - 1]);
                                    if (chapter != null)
                                    {
                                        if (!haveColor)
                                        {
                                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(chapter.ChapterName));
                                        }
                                        else
                                        {
                                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(chapter.ChapterName));
                                        }
                                    }
                                }
                                else if (param[1].Equals("Hero"))
                                {
                                    SanGuo.DB.Hero hero = DBStore.instance.getHero(parameters[maskNumberTemp - 1]);
                                    if (hero != null)
                                    {
                                        describe = describe.Replace(maskStr, Game.GetLanguageByKey(hero.NameID));
                                    }

                                }
                                else if (param[1].Equals("Mounts"))
                                {
                                    // Mounts uses the raw parameter as it stands, with no table
                                    // lookup.
                                    describe = describe.Replace(maskStr, parameters[maskNumberTemp - 1].ToString());
                                }
                                else if (param[1].Equals("Coin"))
                                {
                                    SanGuo.DB.Coin coin = DBStore.instance.getCoin(parameters[maskNumberTemp - 1]);
                                    if (coin != null)
                                    {
                                        describe = describe.Replace(maskStr, Game.GetLanguageByKey(coin.CoinName));
                                    }
                                }
                                else if (param[1].Equals("Item"))
                                {
                                    // The item row supplies either its colour grade or its name,
                                    // depending on the later parts of the value.
                                    SanGuo.DB.Item item = DBStore.instance.getItem(parameters[maskNumberTemp - 1]);
                                    if (item != null)
                                    {
                                        // When the third part is not ItemColor, the value must
                                        // have a fourth part for the ItemName check.
                                        if (param[2].Equals("ItemColor"))
                                        {
                                            // The item's colour grade selects the same kind of
                                            // "ColorN" key as the EquipColor branch.
                                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(string.Format("Color{0}", item.ItemColor)));
                                        }
                                        else if (param[3].Equals("ItemName"))
                                        {
                                            describe = describe.Replace(maskStr, Game.GetLanguageByKey(item.ItemName));
                                        }
                                    }
                                }
                                else if (param[1].Equals("Activity"))
                                {
                                    // Only parameter values 1 and 2 have a text. Any other value
                                    // leaves the placeholder in place.
                                    if (parameters[maskNumberTemp - 1] == 1)
                                    {
                                        describe = describe.Replace(maskStr, Game.GetLanguageByKey("IngameUI0040"));
                                    }
                                    else if (parameters[maskNumberTemp - 1] == 2)
                                    {
                                        describe = describe.Replace(maskStr, Game.GetLanguageByKey("IngameUI0041"));
                                    }
                                }
                            }

                        }
                    }
                }

            }
        }

        // Placeholders that matched no rule, or whose lookup failed, come back unchanged in the
        // returned string.
        return describe;
    }


}
