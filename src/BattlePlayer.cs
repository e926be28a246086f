/*
 * Holds a static hook that the buff parser calls with each played hit effect's asset id, plus a
 * serializable holder of battle setup flags. Its constructor sets every flag to false except
 * selfIsAttacker, and sceneID to 0.
 */
using SanGuo.Battle;
using UnityEngine;

public class BattlePlayer : MonoBehaviour
{
    public static void RecordEffectAssetId(string effectAssetId)
    {
    }

    /// <summary>
    /// 战斗开始时,设定的战斗基本数据
    /// </summary>
    [System.Serializable]
    public class BattlePlayerData
    {
        public bool needPlot;

        public int sceneID;

        // 是否序章战斗
        public bool prologue;

        public bool isFirstFight;

        public bool selfIsAttacker;

        /* 除了攻城战中攻打城门需要设为true，其他情况下都要设为false */
        public bool isAttackDoor;

        public BattlePlayerData()
        {
            needPlot = false;
            sceneID = 0;
            prologue = false;

            isFirstFight = false;
            selfIsAttacker = true;
            isAttackDoor = false;
        }
    }
}
