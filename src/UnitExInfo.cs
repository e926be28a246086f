/*
 * Keeps a battle's UnitEX records keyed by unit id. allUnitDic is the master lookup that the other
 * collections draw from, so it must be filled before any Fill method runs. Each Form holds six
 * slots, and an id of 0 marks an empty slot. Each Fill method sets a unit's side and slot, clears
 * its status flags, derives isDead from hp, and throws UnityException if an id is missing from
 * allUnitDic. FillAllEnemyFormationData builds one enemy dictionary per report and must run before
 * FillFormationData_UpdateCurReportUnitData, which indexes that list by reportIdx. The class also
 * updates BattleGlobal report counters and the fight speed tier that SpeedBtn reads.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Battle;
using CALNEREN.Patterns;

public class UnitExInfo
{
    /// <summary>
    /// Set to the last self unit of type Actor found while filling; it stays null if the first
    /// report's formation has none.
    /// </summary>
    public UnitEX mainActorUnitEx = null;
    /// <summary>
    /// Self units of the report currently being played, rebuilt for each report.
    /// </summary>
    public Dictionary<uint, UnitEX> selfUnitInCurReportDic = new Dictionary<uint, UnitEX>();   
    public Dictionary<uint, UnitEX> selfUnitInFirstReportDic = new Dictionary<uint, UnitEX>();
    /// <summary>
    /// One dictionary per report, in the same order as the enemy forms passed in.
    /// </summary>
    public List<Dictionary<uint, UnitEX>> enemyUnitDicList = new List<Dictionary<uint, UnitEX>>();
    /// <summary>
    /// Self and enemy units of the current report together; the same id on both sides makes Add
    /// throw.
    /// </summary>
    public Dictionary<uint, UnitEX> allUnitInCurReportDic = new Dictionary<uint, UnitEX>();
    public Dictionary<uint, UnitEX> allUnitDic = new Dictionary<uint, UnitEX>();

    /// <summary>
    /// The list must contain at least one form, because the last entry is read at the end.
    /// </summary>
    public void FillAllEnemyFormationData(List<Form> enemyFormList)
    {
        enemyUnitDicList.Clear();

        Dictionary<uint, UnitEX> enemyDic;
        UnitEX unitEx;
        foreach (Form enemyForm in enemyFormList)
        {
            enemyDic = new Dictionary<uint, UnitEX>(6);

            for (int i = 0; i < 6; ++i)
            {
                // Slot value 0 means an empty position, which is skipped.
                if (enemyForm.units[i] != 0)
                {
                    if (allUnitDic.TryGetValue(enemyForm.units[i], out unitEx))
                    {
						unitEx.isSelf = false;
                        // pos is the slot index 0–5 within the formation.
                        unitEx.pos = i;
                        unitEx.isBrave = false;
                        unitEx.isDizzy = false;
                        unitEx.isGuard = false;
                        unitEx.isGuarder = false;
                        if (unitEx.hp > 0)
                        {
                            unitEx.isDead = false;
                        }
                        else
                        {
                            unitEx.isDead = true;
                        }
                        // The same id appearing twice in one form makes Dictionary.Add throw an
                        // ArgumentException.
                        enemyDic.Add(enemyForm.units[i], unitEx);
                    }
                    else
                    {
                        throw new UnityEngine.UnityException("unit id not found , unit id = " + enemyForm.units[i].ToString());
                    }
                }
            }
            enemyUnitDicList.Add(enemyDic);
        }

        // For example, three enemy forms give reportCount 3, and enemyRemainCountInLastReport is
        // the number of filled slots in the third form.
        Battle.BattleGlobal.reportCount = enemyUnitDicList.Count;
        Battle.BattleGlobal.enemyRemainCountInLastReport = enemyUnitDicList[Battle.BattleGlobal.reportCount - 1].Count;
    }

    public void FillFirstReportSelfFormationData(Form firstReportSelfForm)
    {
        // Reset here so that it stays null when the first formation contains no Actor.
        mainActorUnitEx = null;
        selfUnitInFirstReportDic.Clear();

        UnitEX unitEx;
        for (int i = 0; i < 6; ++i)
        {
            if (firstReportSelfForm.units[i] != 0)
            {
                if (allUnitDic.TryGetValue(firstReportSelfForm.units[i], out unitEx))
                {
                    unitEx.isSelf = true;
                    unitEx.pos = i;
                    unitEx.isBrave = false;
                    unitEx.isDizzy = false;
                    unitEx.isGuard = false;
                    unitEx.isGuarder = false;
                    if (unitEx.unitType == UnitEX.UnitType.Actor)
                    {
                        mainActorUnitEx = unitEx;
                    }
                    if (unitEx.hp > 0)
                    {
                        unitEx.isDead = false;
                    }
                    else
                    {
                        unitEx.isDead = true;
                    }
                    selfUnitInFirstReportDic.Add(firstReportSelfForm.units[i], unitEx);
                }
                else
                {
                    throw new UnityEngine.UnityException("unit id not found , unit id = " + firstReportSelfForm.units[i].ToString());
                }
            }
        }

        // Chooses the fight speed tier from the player level and two role-base thresholds, then
        // applies a VIP override. With thresholds 10 and 30, a level of 5 gives None, levels 10–29
        // give LV1, and 30 or higher gives LV2. A vipLevel at or above the VIP value gives LV2
        // whatever the level. int.Parse throws if a stored value is not numeric. If there is no
        // PlayerProxy, the previous tier is kept.
        PlayerProxy playProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playProxy != null)
        {
            SanGuo.DB.RoleBase LVRoleBase = SanGuo.DB.DBStore.instance.getRoleBase((int)SanGuo.DB.RoleBase.RoleBaseType.FightSpeedLV);
            int LVValue = int.Parse(LVRoleBase.Value);
            SanGuo.DB.RoleBase LVRoleBase2 = SanGuo.DB.DBStore.instance.getRoleBase((int)SanGuo.DB.RoleBase.RoleBaseType.FightSpeedLV2);
            int LVValue2 = int.Parse(LVRoleBase2.Value);
            SanGuo.DB.RoleBase vipRoleBase = SanGuo.DB.DBStore.instance.getRoleBase((int)SanGuo.DB.RoleBase.RoleBaseType.VipSpeedBase);
            int vipValue = int.Parse(vipRoleBase.Value);

            // 等级未达到双倍速开放等级
            if (playProxy.level < LVValue)
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.None;
            }
            if ((LVValue <= playProxy.level) && (playProxy.level < LVValue2))
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.FightSpeedLV1;
            }
            if ((playProxy.level >= LVValue2))
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.FightSpeedLV2;
            }

            if ((playProxy.vipLevel >= vipValue))
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.FightSpeedLV2;
            }
        }
    }

    /// <summary>
    /// reportIdx must index an entry built by FillAllEnemyFormationData, whose dictionary is
    /// cleared and refilled here. Either form may be null, which leaves that side empty.
    /// </summary>
    public void FillFormationData_UpdateCurReportUnitData(Form selfForm, Form enemyForm, int reportIdx)
    {
        selfUnitInCurReportDic.Clear();
        allUnitInCurReportDic.Clear();
        enemyUnitDicList[reportIdx].Clear();

        UnitEX unitEx;
        for (int i = 0; i < 6; ++i)
        {
            if ((selfForm != null) && (selfForm.units[i] != 0))
            {
                if (allUnitDic.TryGetValue(selfForm.units[i], out unitEx))
                {
                    unitEx.isSelf = true;
                    unitEx.pos = i;
                    unitEx.isBrave = false;
                    unitEx.isDizzy = false;
                    unitEx.isGuard = false;
                    unitEx.isGuarder = false;

                    if (unitEx.hp > 0)
                    {
                        unitEx.isDead = false;
                    }
                    else
                    {
                        unitEx.isDead = true;
                    }

                    // mainActorUnitEx is not reset here, so it keeps its earlier value when
                    // selfForm has no Actor.
                    if (unitEx.unitType == UnitEX.UnitType.Actor)
                    {
                        mainActorUnitEx = unitEx;
                    }

                    selfUnitInCurReportDic.Add(selfForm.units[i], unitEx);
                    allUnitInCurReportDic.Add(selfForm.units[i], unitEx);
                }
                else
                {
                    throw new UnityEngine.UnityException("unit id not found , unit id = " + selfForm.units[i].ToString());
                }
            }

            if ((enemyForm != null) && (enemyForm.units[i] != 0))
            {
                if (allUnitDic.TryGetValue(enemyForm.units[i], out unitEx))
                {
                    // Unlike self units, enemy units keep their brave, dizzy and guard flags here;
                    // only side, slot and isDead are set.
                    unitEx.isSelf = false;
                    unitEx.pos = i;

                    if (unitEx.hp > 0)
                    {
                        unitEx.isDead = false;
                    }
                    else
                    {
                        unitEx.isDead = true;
                    }

                    enemyUnitDicList[reportIdx].Add(enemyForm.units[i], unitEx);
                    allUnitInCurReportDic.Add(enemyForm.units[i], unitEx);
                }
                else
                {
                    throw new UnityEngine.UnityException("unit id not found , unit id = " + enemyForm.units[i].ToString());
                }
            }

        }

        // Counts every unit in the self formation, including those with hp of 0 or less.
        Battle.BattleGlobal.selfRemainCount = selfUnitInCurReportDic.Count;

        // for debug
        DebugCurData();
    }

    /// <summary>
    /// Logs any unit in the current report whose isDead flag disagrees with its hp: dead with hp
    /// above 0, or alive with hp exactly 0.
    /// </summary>
    private void DebugCurData()
    {
        foreach (KeyValuePair<uint, UnitEX> unit in allUnitInCurReportDic)
        {
            if (unit.Value.isDead && (unit.Value.hp > 0))
            {
				UnityEngine.Debug.LogError(string.Format("(BT11)_isDead == true , hp > 0, unitModel = {0}", unit.Value.model));
			}
            
            if (!unit.Value.isDead && (unit.Value.hp == 0))
            {
                UnityEngine.Debug.LogError(string.Format("(BT11)_isDead == false , hp == 0, unitModel = {0}", unit.Value.model));
            }

        }
    }

    /// <summary>
    /// Only updates the slot index of units already in the current self dictionary. Ids not found
    /// there are ignored rather than raising an error, and no units are added or removed.
    /// </summary>
    public void ModifySelfFormationData(Form selfForm)
    {
        UnitEX unitEx;
        for (int i = 0; i < 6; ++i)
        {
            if ((selfForm.units[i] != 0) && 
                (selfUnitInCurReportDic.TryGetValue(selfForm.units[i], out unitEx)))
            {                   
                unitEx.pos = i;
            }
        }       
    }

}
