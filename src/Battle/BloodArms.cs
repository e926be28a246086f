using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The arms (troop kind) icon on a unit's bar, and the restraint mark shown while an enemy
    /// attacks it: each arms kind restrains the next one, the third restrains the first.
    /// </summary>
    public class BloodArms : MonoBehaviour
    {
        public enum BloodArmsType
        {
            None = 0,
            Type1 = 1,
            Type2 = 2,
            Type3 = 3,
        }

        public enum BloodArmsRestraint
        {
            Null,
            Restrain,
            Restrained,
        }

        public UISprite armsIcon;
        public UILabel armsLv;
        public GameObject restrainMark;
        public GameObject restrainedMark;

        private BloodArmsType mType;

        public void Show(BloodArmsType type, uint lv)
        {
            mType = type;
            bool hasArms = type != BloodArmsType.None;
            NGUITools.SetActive(armsIcon.gameObject, hasArms);
            if (hasArms)
            {
                armsIcon.spriteName = ArmsSpriteName(type);
                armsLv.text = lv.ToString();
            }
            ShowRestraint(BloodArmsRestraint.Null);
        }

        /// <summary>
        /// How an attacker of the given kind stands to this unit: Restrained when it restrains this
        /// unit's kind, Restrain when this unit's kind restrains it.
        /// </summary>
        public BloodArmsRestraint GetRestraint(BloodArmsType attackerType)
        {
            if (mType == BloodArmsType.None || attackerType == BloodArmsType.None)
            {
                return BloodArmsRestraint.Null;
            }
            if (Next(attackerType) == mType)
            {
                return BloodArmsRestraint.Restrained;
            }
            if (Next(mType) == attackerType)
            {
                return BloodArmsRestraint.Restrain;
            }
            return BloodArmsRestraint.Null;
        }

        private static BloodArmsType Next(BloodArmsType t)
        {
            return (BloodArmsType)((int)t % 3 + 1);
        }

        public void ShowRestraint(BloodArmsRestraint restraint)
        {
            NGUITools.SetActive(restrainMark, restraint == BloodArmsRestraint.Restrain);
            NGUITools.SetActive(restrainedMark, restraint == BloodArmsRestraint.Restrained);
        }

        /// <summary>
        /// The arms sprites the hero window shows for the three kinds.
        /// </summary>
        private static string ArmsSpriteName(BloodArmsType type)
        {
            switch (type)
            {
                case BloodArmsType.Type1:
                    return "SG2_UI_ARM_Back31";
                case BloodArmsType.Type2:
                    return "SG2_UI_ARM_Back21";
                default:
                    return "SG2_UI_ARM_Back11";
            }
        }
    }
}
