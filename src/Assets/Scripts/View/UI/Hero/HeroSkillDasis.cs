/*
 * Plain serializable holder for one hero skill slot: a position, an ID, open and upgrade flags, a
 * level and a per-property map. Every property reads or writes its backing field directly with no
 * checks, so any validation or derived state comes from subclasses that fill these values.
 */
using System.Collections.Generic;
using SanGuo.DB;
using System;

namespace Assets.Scripts.View.UI.Hero
{
    /// <summary>
    /// 武将技能数据
    /// </summary>
    [System.SerializableAttribute]
    public class HeroSkillDasis
    {
        private int pos;
        private int skillID;
        private bool iSUpgrade;
        private bool iSOpen;
        private int level;
        /// <summary>
        /// Starts as an empty dictionary, so a skill whose properties are never computed reports an
        /// empty map rather than null. The SkillProperty setter can still replace it with any
        /// reference, including null.
        /// </summary>
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> skillProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

        public HeroSkillDasis()
        {
        }

        #region 技能属性
        public int Pos
        {
            get
            {
                return pos;
            }

            set
            {
                pos = value;
            }
        }

        /// <summary>
        /// GiftID is stored in the skillID field; there is no separate gift field.
        /// </summary>
        public int GiftID
        {
            get
            {
                return skillID;
            }

            set
            {
                skillID = value;
            }
        }


        public bool ISUpgrade
        {
            get
            {
                return iSUpgrade;
            }

            set
            {
                iSUpgrade = value;
            }
        }
        public bool ISOpen
        {
            get
            {
                return iSOpen;
            }

            set
            {
                iSOpen = value;
            }
        }

        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
            }
        }

        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> SkillProperty
        {
            get
            {
                return skillProperty;
            }

            set
            {
                skillProperty = value;
            }
        }
        #endregion
    }


}
