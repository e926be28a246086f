/*
 * Runs a panel where the player picks a "from" and a "to" artifact and asks the server to move
 * one's progress onto the other. Either host window calls its own Init overload, which wires the
 * two pick buttons to open the artifact selection window and record the clicked side on that host.
 * It also wires the switch button and reads the diamond cost from a config row. ShowInfo is then
 * called with the chosen pair to fill both info panels and enable the switch button. After a
 * diamond check and a confirmation, that button sends the inherit request with both equip ids.
 */
using System;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ArtifactSwitchWndComponent : MonoBehaviour
{
    /// <summary>
    /// 界面上的关闭按钮
    /// </summary>
    public GameObject closeBtn;

    /// <summary>
    /// 界面上的切换按钮
    /// </summary>
    public GameObject switchBtn;

    public GameObject fromSelectItem;

    public GameObject toSelectItem;

    /// <summary>
    /// Each info item must carry an ArtifactInheritItemWnd, and ShowInfo looks up an
    /// "IconPar/Effect/Sprite" child under it for the refresh effect.
    /// </summary>
    public GameObject fromInfoItem;

    public GameObject toInfoItem;

    //切换最小消耗,会在Init中读取配制被修改
    int switchCost = 200;

    /// <summary>
    /// Set only through ShowInfo; the switch button is usable only while this and mToEquip are both
    /// non-null.
    /// </summary>
    private ArtifactProxy.EquipBase mFromEquip;

    private ArtifactProxy.EquipBase mToEquip;

    public UILabel costLabel = null;

    /// <summary>
    /// Only one of mArtifactSwitchWnd and mPlayerFuseWnd is set, depending on which Init overload
    /// ran; the pick handlers write lastSelectSide to that host alone.
    /// </summary>
    private ArtifactSwitchWnd mArtifactSwitchWnd;

    private PlayerFuseWnd mPlayerFuseWnd;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = go =>
            {
                Game.GetAudioManager().PlayUIAudio(700007, 0);
                //关闭界面
                Game.GetUIManager().CloseWnd(ArtifactSwitchWnd.NAME);
            };
        }
    }

    /// <summary>
    /// 熔炼界面显示的时候调用
    /// </summary>
    public void Init(PlayerFuseWnd playerFuseWnd)
    {
        mPlayerFuseWnd = playerFuseWnd;

        //从目标选择按钮
        UIEventListener.Get(fromSelectItem).onClick = go =>
        {
            // The fourth field of the argument string carries the other side's equip id, or 0 when
            // that side is empty; for example, with equip 5001 on the to side the string is
            // "0,0,2,5001".
            if (mToEquip != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true,
                    string.Format("{0},{1},{2},{3}", 0, 0, 2, mToEquip.ServerEquipInfo.qwEquipId));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", 0, 0, 2, 0));
            }

            // Records on the host that the pending pick belongs to the from side (1); the to
            // handler writes 2.
            mPlayerFuseWnd.lastSelectSide = 1;
        };

        //目标选择按钮
        UIEventListener.Get(toSelectItem).onClick = go =>
        {
            if (mFromEquip != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true,
                    string.Format("{0},{1},{2},{3}", 0, 0, 2, mFromEquip.ServerEquipInfo.qwEquipId));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", 0, 0, 2, 0));
            }

            mPlayerFuseWnd.lastSelectSide = 2;
        };

        if (switchBtn != null)
        {
            //切换按钮
            UIEventListener.Get(switchBtn).onClick = go =>
            {
                // Re-checks both sides even though ChangeSwitchBtnState disables the collider, so
                // a click with an empty side does nothing.
                if (mFromEquip != null && mToEquip != null)
                {
                    Game.GetAudioManager().PlayUIAudio(1001, 0);
                    //弹出二次确认
                    string secondary = Game.GetLanguageByKey("Artifact00067", switchCost);
                    // Nothing is sent unless the diamond check for switchCost passes and the
                    // player confirms. The confirm callback reads mFromEquip and mToEquip when it
                    // runs, so a ShowInfo call before confirming changes the ids sent.
                    if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, switchCost, false))
                        ErrorCodeWnd.OpenSecondaryConfirmation(secondary, () =>
                        {
                            ArtifactProxy.SendReqInherit(new NGReqEquipInherit()
                            {
                                qwEquipIdInHeritBefore = mFromEquip.ServerEquipInfo.qwEquipId,
                                qwEquipIdInheritAfter = mToEquip.ServerEquipInfo.qwEquipId,
                            });
                        });
                }
            };
        }

        //切换最小消耗
        var costInfo = DBStore.instance.getRoleBase(166);
        // Keeps the text after the first ':' in the config value, e.g. "x:300" gives label
        // "[b]300" and cost 300. With no ':', IndexOf returns -1 and the whole string is used.
        // int.Parse throws if the rest is not an integer, after the label has already been set.
        if (costLabel != null && costInfo != null)
        {
            string costValue = costInfo.Value.Substring(costInfo.Value.IndexOf(":") + 1); ;
            costLabel.text = string.Format("[b]{0}", costValue);
            switchCost = int.Parse(costValue);
        }

        // Run last so the button matches whatever pair is already stored when the host window
        // opens.
        ChangeSwitchBtnState();
    }

    /// <summary>
    /// 神器界面显示的时候调用
    /// </summary>
    public void Init(ArtifactSwitchWnd artifactSwitchWnd)
    {
        // Mirrors the fuse-window overload, but records the picked side on the artifact switch
        // window instead.
        mArtifactSwitchWnd = artifactSwitchWnd;

        //从目标选择按钮
        UIEventListener.Get(fromSelectItem).onClick = go =>
        {
            if (mToEquip != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true,
                    string.Format("{0},{1},{2},{3}", 0, 0, 2, mToEquip.ServerEquipInfo.qwEquipId));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", 0, 0, 2, 0));
            }
            mArtifactSwitchWnd.lastSelectSide = 1;
        };

        //目标选择按钮
        UIEventListener.Get(toSelectItem).onClick = go =>
        {
            if (mFromEquip != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true,
                    string.Format("{0},{1},{2},{3}", 0, 0, 2, mFromEquip.ServerEquipInfo.qwEquipId));
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0);
                Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", 0, 0, 2, 0));
            }

            mArtifactSwitchWnd.lastSelectSide = 2;
        };

        if (switchBtn != null)
        {
            //切换按钮
            UIEventListener.Get(switchBtn).onClick = go =>
            {
                if (mFromEquip != null && mToEquip != null)
                {
                    Game.GetAudioManager().PlayUIAudio(1001, 0);
                    //弹出二次确认
                    string secondary = Game.GetLanguageByKey("Artifact00067", switchCost);
                    if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, switchCost, false))
                        ErrorCodeWnd.OpenSecondaryConfirmation(secondary, () =>
                        {
                            ArtifactProxy.SendReqInherit(new NGReqEquipInherit()
                            {
                                qwEquipIdInHeritBefore = mFromEquip.ServerEquipInfo.qwEquipId,
                                qwEquipIdInheritAfter = mToEquip.ServerEquipInfo.qwEquipId,
                            });
                        });
                }
            };
        }

        //切换最小消耗
        var costInfo = DBStore.instance.getRoleBase(166);
        if (costLabel != null && costInfo != null)
        {
            string costValue = costInfo.Value.Substring(costInfo.Value.IndexOf(":") + 1); ;
            costLabel.text = string.Format("[b]{0}", costValue);
            switchCost = int.Parse(costValue);
        }

        ChangeSwitchBtnState();
    }

    /// <summary>
    /// 显示信息
    /// </summary>
    /// <param name="fromEquip">装备信息</param>
    /// <param name="toEquip">装备信息</param>
    public void ShowInfo(ArtifactProxy.EquipBase fromEquip, ArtifactProxy.EquipBase toEquip, bool refresh = false)
    {
        // Stored before ChangeSwitchBtnState, which reads these fields to decide whether the
        // button is usable.
        mFromEquip = fromEquip;
        mToEquip = toEquip;

        //更新按钮状态
        ChangeSwitchBtnState();

        //得到描述节点
        Transform fromDesc = PublicFunction.GetComponentByLocalPath<Transform>(fromInfoItem.gameObject, "Desc");
        Transform toDesc = PublicFunction.GetComponentByLocalPath<Transform>(toInfoItem.gameObject, "Desc");

        if (fromEquip != null)
        {
            fromInfoItem.gameObject.SetActive(true);
            fromInfoItem.GetComponent<ArtifactInheritItemWnd>().h = 45;
            // Each panel is given its own equip first and the opposite equip second, so the to
            // panel below passes the pair in reverse order.
            fromInfoItem.GetComponent<ArtifactInheritItemWnd>().ShowArtifactSwitchProperty(fromEquip, toEquip);
        }
        else
        {
            // An empty side hides its whole panel rather than clearing its contents.
            fromInfoItem.gameObject.SetActive(false);
        }

        if (toEquip != null)
        {
            toInfoItem.gameObject.SetActive(true);
            toInfoItem.GetComponent<ArtifactInheritItemWnd>().h = 45;
            toInfoItem.GetComponent<ArtifactInheritItemWnd>().ShowArtifactSwitchProperty(toEquip, fromEquip);
        }
        else
        {
            toInfoItem.gameObject.SetActive(false);
        }

        //刷新数据的时候
        if (refresh)
        {
            // On refresh, each side whose effect sprite exists is shown and started, unless it is
            // already playing.
            UISpriteAnimation fromEffeicon = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(fromInfoItem, "IconPar/Effect/Sprite");
            if (fromEffeicon != null)
            {
                fromEffeicon.gameObject.SetActive(true);
                if (!fromEffeicon.isPlaying) fromEffeicon.PlayUIEff();
            }

            UISpriteAnimation toEffeicon = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(toInfoItem, "IconPar/Effect/Sprite");
            if (toEffeicon != null)
            {
                toEffeicon.gameObject.SetActive(true);
                if (!toEffeicon.isPlaying) toEffeicon.PlayUIEff();
            }
        }
    }

    /// <summary>
    /// 改变切换按钮的状态
    /// </summary>
    void ChangeSwitchBtnState()
    {
        // Needs switchBtn assigned with a UISprite and a BoxCollider. With an empty side the
        // button is drawn at 0.75 alpha and its collider is turned off, so clicks never reach its
        // handler.
        if (mFromEquip != null && mToEquip != null)
        {
            switchBtn.GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
            switchBtn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            switchBtn.GetComponent<UISprite>().color = new Color(1, 1, 1, 0.75f);
            switchBtn.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
