using System.Collections.Generic;
using SanGuo.DB;

namespace Battle
{
    /// <summary>
    /// State shared by the battle systems and the windows around a fight. Init runs once at game
    /// start, before any table is loaded.
    /// </summary>
    public class BattleGlobal
    {
        public enum FightSpeedType
        {
            None,
            FightSpeedLV1,
            FightSpeedLV2,
        }

        /// <summary>
        /// Skill element kind: the BigType and SmallType of a SkillElement row.
        /// </summary>
        public struct SkillElemBigSmallType
        {
            public int bigType;
            public int smallType;
        }

        public class ForbidSkillInfo
        {
            public SkillElemBigSmallType elem;
        }

        /// <summary>
        /// Effect name of a skill or buff to the file name of its effect asset (the file name of
        /// the resource key of that name); empty for no effect or an unknown one.
        /// </summary>
        public class EffectResNameDic
        {
            public string this[string effectName]
            {
                get { return Game.GetResourceManager().GetFileNameByKey(effectName); }
            }
        }

        // Fly word styles (the FlyWordCfg_<style> prefabs); 6 is the counter attack style.
        public const string flyWordStyle_normalHurtHp = "1";
        public const string flyWordStyle_normalBloodHp = "2";
        public const string flyWordStyle_critHurtHp = "3";
        public const string flyWordStyle_critBloodHp = "4";
        public const string flyWordStyle_Status = "5";

        // Stun: the element kind the battle itself treats as dizzy.
        private const int DizzyBigType = 2;
        private const int DizzySmallType = 1;

        // RoleBase row listing the property ids shown as percentages.
        private const int PercentPropRoleBaseId = 196;

        /// <summary>
        /// UIRoot height that NGUI positions are computed against.
        /// </summary>
        public static float nguiScreenHeight = 640f;

        public static EffectResNameDic effectNameAndResNameDic = new EffectResNameDic();

        /// <summary>
        /// Kinds of buff that stop the player's hero from using its skill while attached.
        /// </summary>
        public static Dictionary<SkillElemBigSmallType, ForbidSkillInfo> skillElemThatForbidMainActorSkillDic = new Dictionary<SkillElemBigSmallType, ForbidSkillInfo>();

        private static Dictionary<uint, bool> msPropTypeThatShowPercentDic = null;

        /// <summary>
        /// Property ids whose changes fly as percentages; read from the tables on first use.
        /// </summary>
        public static Dictionary<uint, bool> propTypeThatShowPercentDic
        {
            get
            {
                if (msPropTypeThatShowPercentDic == null)
                {
                    msPropTypeThatShowPercentDic = new Dictionary<uint, bool>();
                    RoleBase roleBase = DBStore.instance.getRoleBase(PercentPropRoleBaseId);
                    if (roleBase != null && !string.IsNullOrEmpty(roleBase.Value))
                    {
                        foreach (string propId in roleBase.Value.Split(','))
                        {
                            uint prop;
                            if (uint.TryParse(propId.Trim(), out prop))
                            {
                                msPropTypeThatShowPercentDic[prop] = true;
                            }
                        }
                    }
                }
                return msPropTypeThatShowPercentDic;
            }
        }

        public static FightSpeedType mFightSpeed = FightSpeedType.None;

        public static bool guideSpeedBtn = false;

        // 战报
        public static int curReportIdx = 0;
        public static int reportCount = 0;
        public static int selfRemainCount = 0;
        public static int enemyRemainCountInLastReport = 0;
        public static int attackerNumber = 0;
        public static int RoundIndex = 0;
        public static bool FightEnd = false;

        // 场景
        public static int SceneID = 0;
        public static string battleCameraId = string.Empty;
        public static string battleSpotGrpId = string.Empty;
        public static bool isChoosingMainActorScene = false;
        public static bool fightAgainstCityDoor = false;

        // 界面
        public static bool isShowPauseBtn = true;
        public static bool disableExitBtn = false;
        public static bool isInCelebrate = false;

        private static HashSet<int> msActionFlagAllowed = new HashSet<int>();

        public static void Init()
        {
            nguiScreenHeight = Game.GetUIRootSize().y;

            msPropTypeThatShowPercentDic = null;

            skillElemThatForbidMainActorSkillDic.Clear();
            SkillElemBigSmallType dizzy = new SkillElemBigSmallType();
            dizzy.bigType = DizzyBigType;
            dizzy.smallType = DizzySmallType;
            ForbidSkillInfo dizzyInfo = new ForbidSkillInfo();
            dizzyInfo.elem = dizzy;
            skillElemThatForbidMainActorSkillDic.Add(dizzy, dizzyInfo);

            msActionFlagAllowed.Clear();
        }

        public static void AddActionFlagAllowed(int flag)
        {
            msActionFlagAllowed.Add(flag);
        }

        public static void RemoveActionFlagAllowed(int flag)
        {
            msActionFlagAllowed.Remove(flag);
        }
    }
}
