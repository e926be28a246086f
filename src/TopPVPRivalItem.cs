/*
 * Shows one rival row in the top-arena opponent list, with the avatar and camp title, name, rank,
 * victory count and battle power from a TopArenaTargetData. InitItem stores the row index and the
 * target's user id. The challenge handler registered in Start plays a sound and opens the lineup
 * window with that id.
 */
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

public class TopPVPRivalItem : MonoBehaviour {

    public int itemIndex;
    public GameObject m_icon;
    public UILabel m_name;
    public UILabel m_battlePower;
    public UILabel m_rank;
    public UILabel m_wins;
    public GameObject m_challenge;
    
    void Start()
    {
        // Registering the handler in Start means clicks only work once the object has started, and
        // they use whatever userid InitItem has set by then.
        UIEventListener.Get(m_challenge).onClick = onClickChallenge;
    }

    /// <summary>
    /// The challenge button sends userid, so it must be set here before the row can be clicked.
    /// </summary>
    public void InitItem(TopArenaProxy.TopArenaTargetData data, int index)
    {// 玩家排名 挑战次数 战力 玩家类标题 玩家昵称 玩家头像

        itemIndex = index;
        ShowIcon(m_icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 1,data.showInfo.campTitle);
        m_name.text ="[b]"+ data.showInfo.roleName;
        m_rank.text = "[b]" + data.targetInfo.dwRank;
        m_wins.text = "[b]" + data.targetInfo.dwVictoryNum;
        m_battlePower.text = "[b]" + data.targetInfo.dwPower;
        userid = data.targetInfo.dwUserId;
    }

    /// <summary>
    /// 玩家ID
    /// </summary>
    public uint userid;

    private void onClickChallenge(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700038, 0);
        
        // Opens the lineup window with the target user id as its data.
        Game.GetUIManager().OpenWnd(TopArenaBattleEmbattleWnd.NAME, true, true,userid, EUILayer.MaxLayer);
    }

    /// <summary>
    /// Uses the same reuse-or-create logic for the "IconPrefab(Clone)" child as the detail panel.
    /// It always applies the player icon with the camp title and takes no hero details.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, int camptitle)
    {
        GameObject iconTemp = null;        
        Transform _parentTransform = iconPar.transform;
        bool isFound = false;
        for (int i = 0; i < _parentTransform.childCount; ++i)
        {
            GameObject child = _parentTransform.GetChild(i).gameObject;
            if (child.name == "IconPrefab(Clone)")
            {
                iconTemp = Game.GetResourceManager().GetIconByKey(child, heroId, iconType, 10, IconSize.Fine);
                isFound = true;
            }
            else
            {
                // Every other child is destroyed, so only the one named icon stays under m_icon.
                NGUITools.Destroy(child);
            }
        }
        if (!isFound)
        {
            iconTemp = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }
                    
        if (iconTemp != null)
        {
            BoxCollider box = iconTemp.GetComponent<BoxCollider>();
            if (box != null)
            {
                box.enabled = false;
            }

            var _transform = iconTemp.transform;
            _transform.parent = iconPar.transform;
            _transform.localPosition = Vector3.zero;
            _transform.localRotation = Quaternion.identity;
            // Fixed 0.7 scale; the icon collider is disabled so taps land on the challenge button
            // instead.
            _transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            iconTemp.name = "IconPrefab(Clone)";
            _transform.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
        }
    }


}
