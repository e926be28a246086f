/*
 * Shows a popup with one player's name, formation power and hero lineup. Its button opens a
 * private chat with that player, and clicking the background closes it. PlayerInfoMore activates
 * the popup, stores the role id and rebuilds the hero icons. OnClose destroys the icons, unloads
 * unused assets and hides the popup. The handlers are bound in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class GuildSingleMatchMore : MonoBehaviour {
    public UILabel mName; //角色名
    public UILabel mFightValue; //战力

    public UnityEngine.Transform par;

    public GameObject btn;
    public GameObject bg;

    /// <summary>
    /// Holds the icons made by CreateHero, so DestroyHeroIcons can remove them before a rebuild or
    /// on close.
    /// </summary>
    private List<GameObject> m_heroIcons = new List<GameObject>();
    public float m_firstPosX;
    public float m_iconWidth;
    uint uid;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(btn).onClick = MSGPrivateChat;
        UIEventListener.Get(bg).onClick = OnClose;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayerInfoMore(NGTRoleFormInfo player)
    {
        base.gameObject.SetActive(true);

        // The role id is kept for MSGPrivateChat, which passes it to the chat window as the
        // whisper target.
        this.uid = player.showInfo.roleId;

        mName.text = string.Format("[b]{0}[-]", player.showInfo.roleName);
        mFightValue.text = string.Format("[b]{0}", player.showInfo.mainFormPower);

        CreateHero(player.heros, player.showInfo.campTitle);
    }

    private void CreateHero(List<HeroShowInfo> heros, int campTid)
    {
        DestroyHeroIcons();

        for (int i = 0; i < heros.Count; i++)
        {
            // Each hero icon is fetched by fashion id and then set up with its camp title, star,
            // evolve frame, awakening level and arms level.
            GameObject seat = Game.GetResourceManager().GetIconByKey(null, (int)heros[i].dwFashionId, IconType.HeroIcon, (int)CountryEnum.NEUTRAL, IconSize.Fine);
            seat.GetComponent<UIIconManager>().SetPlayerIcon((int)heros[i].dwFashionId,campTid);
            seat.GetComponent<UIIconManager>().SetStar((int)heros[i].star, false);
            seat.GetComponent<UIIconManager>().ShowIconHeroFrameSprite((int)heros[i].evolveid);
            seat.GetComponent<UIIconManager>().SetHeroAwake((int)heros[i].awakeLv);
            seat.GetComponent<UIIconManager>().SetArmsIcon((int)heros[i].tid, (int)heros[i].armsLv);
            m_heroIcons.Add(seat);
            Transform seatTransform = seat.transform;
            seatTransform.parent = par.transform;
            // Icons are laid out left to right: with m_firstPosX -200 and m_iconWidth 100, the
            // third icon (i = 2) sits at x 0.
            seatTransform.localPosition = new Vector3(m_firstPosX + m_iconWidth * i, 0, 0);
            seatTransform.localRotation = Quaternion.identity;
            seatTransform.localScale = Vector3.one * 0.9f; 
        }
    }

    /// <summary>
    /// Walks backwards, destroying each icon object and setting its slot to null.
    /// </summary>
    private void DestroyHeroIcons()
    {
        for (int i = m_heroIcons.Count - 1; i >= 0; i--)
        {
            Destroy(m_heroIcons[i]);
            m_heroIcons[i] = null;
        }
    }

    private void MSGPrivateChat(GameObject go) //按钮 私聊 传值 
    {
        Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME);
        // The lobby window is closed first, and the chat component is then found by a fixed path
        // under this object's great-grandparent.
        HRSceneChatWndComponent mWhisper = PublicFunction.GetComponentByLocalPath<HRSceneChatWndComponent>(transform.parent.parent.parent.gameObject, "MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/Chat Button/PlayerChatWnd");
        mWhisper.SetWhisperGoal((int)uid, mName.text);
    }

    private void OnClose(GameObject go) //点击事件 关闭 
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        DestroyHeroIcons();
        // After the icons are destroyed, assets that nothing references any more are unloaded.
        Resources.UnloadUnusedAssets();
        base.gameObject.SetActive(false);
    }

}
