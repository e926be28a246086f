using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The speech bubbles of the battle HUD, one per id, made from the template bubble.
    /// </summary>
    public class SayTipList : MonoBehaviour
    {
        public SayTip template;

        private Dictionary<int, SayTip> mTips = new Dictionary<int, SayTip>();

        public void Init()
        {
            template.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides every bubble.
        /// </summary>
        public void Restore()
        {
            foreach (KeyValuePair<int, SayTip> kv in mTips)
            {
                kv.Value.Hide();
            }
        }

        /// <summary>
        /// Shows text in bubble id (a bubble that shows already takes the new text) for timeSpan
        /// seconds over followTrans.
        /// </summary>
        public void Show(int id, string text, float timeSpan, Camera hudCam, Transform followTrans, Vector2 offset, SayTip.ShowFinishDelegate del)
        {
            SayTip tip;
            if (!mTips.TryGetValue(id, out tip) || tip == null)
            {
                GameObject go = Object.Instantiate(template.gameObject) as GameObject;
                go.transform.parent = template.transform.parent;
                go.transform.localScale = Vector3.one;
                go.name = "SayTip" + id;
                tip = go.GetComponent<SayTip>();
                mTips[id] = tip;
            }
            tip.Show(id, text, timeSpan, hudCam, followTrans, offset, del);
        }
    }
}
