using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A screen-wide background that catches clicks while something waits for a tap: each click
    /// raises bkgBtnClickEvt. Init hooks the click; Restore drops every listener and hides it.
    /// </summary>
    public class BkgBtn : MonoBehaviour
    {
        public delegate void BkgBtnClickDelegate();

        public event BkgBtnClickDelegate bkgBtnClickEvt;

        public void Init()
        {
            UIEventListener.Get(gameObject).onClick = OnBkgClick;
            gameObject.SetActive(false);
        }

        public void Restore()
        {
            bkgBtnClickEvt = null;
            gameObject.SetActive(false);
        }

        private void OnBkgClick(GameObject go)
        {
            if (bkgBtnClickEvt != null)
            {
                bkgBtnClickEvt();
            }
        }
    }
}
