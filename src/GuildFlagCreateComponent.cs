/*
 * Fills a wrap list with flag shape icons and reports which shape the user picked. Show runs its
 * setup once: it hooks both close controls and reads guild base row 24 as an integer item count.
 * InitItem names each icon after its zero-based index. OnClickSelect reads that index back from
 * the name, broadcasts it as a string notification and closes the flag edit window.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class GuildFlagCreateComponent : MonoBehaviour
{
    public GameObject m_closeBG;
    public GameObject m_closeBTN;
    public PUIWrapContent m_puiWrap;

    private bool isInit = false;
    private List<string> mFlagShapes = new List<string>();
    private int shapeSelect = 0;
    public void Show()
    {
        if (!isInit)
        {
            if (m_closeBG != null)
            {
                UIEventListener.Get(m_closeBG).onClick = OnClickClose;
            }
            if (m_closeBTN != null)
            {
                UIEventListener.Get(m_closeBTN).onClick = OnClickClose;
            }
            SanGuo.DB.GuildBase baseValue = DBStore.instance.getGuildBase(24);
            // Row 24's Value must parse as a plain integer here. int.Parse throws if it does not.
            int count = int.Parse(baseValue.Value);
            PublicFunction.SetPUIWrapContent(m_puiWrap, false, count, 5, null, InitItem);

            isInit = true;
        }
    }

    void InitItem(GameObject item, int index)
    {
        UISprite sprite = item.GetComponentInChildren<UISprite>();
        // Index 0 shows sprite "Flag001" and index 11 shows "Flag012". The sprite numbers are
        // one-based.
        sprite.spriteName = string.Format("Flag{0:000}", index + 1);
        // The GameObject name holds the zero-based index, so OnClickSelect can recover the choice
        // from the clicked object.
        sprite.transform.name = index.ToString();

        UIEventListener.Get(sprite.gameObject).onClick = OnClickSelect;
    }
    void OnClickSelect(GameObject obj)
    {
        //播放点击音乐
        Game.GetAudioManager().PlayUIAudio(700039, 0f);

        // If the name does not parse, TryParse leaves shapeSelect at 0, so the first shape is
        // sent.
        int.TryParse(obj.name, out shapeSelect);
        
        CALNEREN.Patterns.Facade.Instance.SendNotification(1179652, shapeSelect.ToString());
        Game.GetUIManager().CloseWnd(GuildFlagEditWnd.NAME, false);
    }
    void OnClickClose(GameObject obj)
    {
        Game.GetUIManager().CloseWnd(GuildFlagEditWnd.NAME, false);
    }
}
