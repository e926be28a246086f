/*
 * Keeps the bottom row of hero items in step with HeroSkillMgr. Each frame, Update pairs item i
 * with the manager's hero at index i. It rebinds the item when that hero object differs from the
 * one cached for the slot. It then redraws the item's state flags only if they differ from the
 * flags last drawn for that item. Bind empties that item's status cache, so the first ShowStatus
 * after a rebind redraws every flag. Taps go through OnItemClick, which only asks the manager to
 * select the hero.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The row of the player's heroes at the bottom of the battle: each item shows a hero of
    /// HeroSkillMgr with its rage, death, lock, selection and release. In manual mode a tap on a
    /// hero whose rage is full (and who is neither dead nor locked) queues its rage skill.
    /// </summary>
    public class HeroSkillUI : MonoBehaviour
    {
        public HeroSkillItem[] itemArr = new HeroSkillItem[0];

        /// <summary>
        /// Hero last bound to each slot, compared by reference to tell when a slot holds a new
        /// hero.
        /// </summary>
        private List<HeroSkillInfo> mShownInfoList = new List<HeroSkillInfo>();
        /// <summary>
        /// Flags last drawn per item, so unchanged flags are not pushed to the item every frame.
        /// </summary>
        private Dictionary<HeroSkillItem, HeroSkillItemStatus> mShownStatusDic = new Dictionary<HeroSkillItem, HeroSkillItemStatus>();

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        void Update()
        {
            HeroSkillMgr mgr = HeroSkillMgr.Instance;
            if (mgr == null)
            {
                return;
            }
            for (int i = 0; i < itemArr.Length; ++i)
            {
                HeroSkillItem item = itemArr[i];
                if (item == null)
                {
                    continue;
                }
                HeroSkillInfo info = mgr.GetHeroSkillInfoByIndex(i);
                if (info == null)
                {
                    // A slot with no hero is hidden rather than left showing its previous hero.
                    item.gameObject.SetActive(false);
                    continue;
                }
                if (i >= mShownInfoList.Count || mShownInfoList[i] != info)
                {
                    Bind(i, item, info);
                }
                ShowStatus(item, info);
            }
        }

        private void Bind(int index, HeroSkillItem item, HeroSkillInfo info)
        {
            // Pads with nulls so the index can be written; binding index 2 on an empty list adds
            // three entries and sets the third.
            while (mShownInfoList.Count <= index)
            {
                mShownInfoList.Add(null);
            }
            mShownInfoList[index] = info;
            item.gameObject.SetActive(true);
            item.InitData(info);
            item.InitHead();
            mShownStatusDic.Remove(item);
            // The closure captures this info, and assigning onClick replaces the handler of the
            // hero bound before.
            UIEventListener.Get(item.gameObject).onClick = delegate(GameObject go) { OnItemClick(info); };
        }

        private void ShowStatus(HeroSkillItem item, HeroSkillInfo info)
        {
            HeroSkillItemStatus status = info.mStatus;
            HeroSkillItemStatus shown;
            bool known = mShownStatusDic.TryGetValue(item, out shown);
            if (!known || shown != status)
            {
                bool dead = (status & HeroSkillItemStatus.Death) != 0;
                item.SetDeath(dead);
                item.SetForbid((status & HeroSkillItemStatus.Forbid) != 0);
                // Death overrides rage: a dead hero never shows the rage look, even with the Anger
                // flag set.
                item.SetAnger(!dead && (status & HeroSkillItemStatus.Anger) != 0);
                bool selected = (status & HeroSkillItemStatus.Selected) != 0;
                if (item.HasSelect() != selected)
                {
                    item.SetSelect(selected);
                }
                // The release animation plays only when Spell newly appears: shown Anger then
                // Anger|Spell plays it, and the same flags on the next frame do not.
                if ((status & HeroSkillItemStatus.Spell) != 0 && (!known || (shown & HeroSkillItemStatus.Spell) == 0))
                {
                    item.SpellSkill(true);
                }
                mShownStatusDic[item] = status;
            }
            // The rage value is written only when no rage tween is running and the value differs,
            // so a running tween is not cut short.
            if (!item.HasAngerTween() && Mathf.Abs(item.GetAngerValue() - info.mAngerValue) > float.Epsilon)
            {
                item.SetAngerValue(info.mAngerValue);
            }
        }

        private void OnItemClick(HeroSkillInfo info)
        {
            HeroSkillMgr mgr = HeroSkillMgr.Instance;
            if (mgr == null || mgr.SkillOperatorMode != SkillOperatorMode.Manual)
            {
                return;
            }
            HeroSkillItemStatus status = info.mStatus;
            // Needs Anger set and none of Death, Forbid or Selected; for example, Anger|Selected
            // is rejected, so a hero already queued is not selected twice.
            if ((status & HeroSkillItemStatus.Anger) == 0
                || (status & (HeroSkillItemStatus.Death | HeroSkillItemStatus.Forbid | HeroSkillItemStatus.Selected)) != 0)
            {
                return;
            }
            mgr.SetSelect(info.mServerID, true);
        }
    }
}
