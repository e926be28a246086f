using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The pop-up listing the buffs a unit carries: one row (icon and description from the BuffList
    /// table) per buff, copied from the row template under grid.
    /// </summary>
    public class BattleTips : MonoBehaviour
    {
        public UIGrid grid;
        public GameObject itemTemplate;

        private List<GameObject> mItemList = new List<GameObject>();

        /// <summary>
        /// Makes sure count rows exist and only those are shown.
        /// </summary>
        public void Initialize(int count)
        {
            while (mItemList.Count < count)
            {
                GameObject item = NGUITools.AddChild(grid.gameObject, itemTemplate);
                mItemList.Add(item);
            }
            for (int i = 0; i < mItemList.Count; ++i)
            {
                mItemList[i].SetActive(i < count);
            }
        }

        public void Show(List<uint> buffList)
        {
            for (int i = 0; i < buffList.Count && i < mItemList.Count; ++i)
            {
                BuffList row = DBStore.instance.getBuffList((int)buffList[i]);
                UISprite icon = mItemList[i].GetComponentInChildren<UISprite>();
                UILabel desc = mItemList[i].GetComponentInChildren<UILabel>();
                if (icon != null)
                {
                    icon.spriteName = row.BuffIcon;
                }
                if (desc != null)
                {
                    desc.text = Game.GetLanguageByKey(row.BuffDesc);
                }
            }
            grid.Reposition();
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
