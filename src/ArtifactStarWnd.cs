/*
 * Drives the artifact star-up panel. SetStarData takes an equipment entry and reads the row for
 * its next star from DBStore. From that row it fills in the star sprites, the cost item and
 * silver, the blessing bar, the success-rate text and the property rows that change. The two
 * buttons wired in Start check strength, currency and items against that same next-star row before
 * sending an NGReqEquipStar request; the auto path always goes through a confirmation box. Calls
 * share mEquipBase, the cost mode in type, the msgBL send latch, and cSum/nSum/maxSum, which let
 * the blessing bar animate from its last shown value to a new one.
 */
using Assets.Scripts.View.UI.Hero;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class ArtifactStarWnd : MonoBehaviour
{
    public UISprite[] starS;
    public GameObject iconPar1;
    public GameObject iconPar2;
    public UILabel consume;
    public UISlider percentSpr;
    public UILabel percentLab;
    public UILabel prompt;
    public UILabel success;
    public GameObject starBtn;
    public GameObject autoStarBtn;
    public GameObject blessObj;
    /// <summary>
    /// Equipment last passed to SetStarData. Every handler reads its star, strength and ids from
    /// here, so SetStarData must run before either button is clicked.
    /// </summary>
    private ArtifactProxy.EquipBase mEquipBase;
    private GameObject go;
    private GameObject go1;
    public GameObject[] openStar;
    private bool bl = false;
    /// <summary>
    /// Cost mode sent as dwStarType. 1 checks CostItem, and any other value checks CostItem2. It
    /// starts at 2; MSGIcon can replace it with the number in an icon's parent name.
    /// </summary>
    private int type = 2;
    /// <summary>
    /// Blessing value the bar currently shows. It is the start point of the next animation and is
    /// advanced by percentSprEff while a tween runs.
    /// </summary>
    private int cSum;
    /// <summary>
    /// Latest blessing value passed to ShowStarBenediction; requests copy it into cSum.
    /// </summary>
    private int nSum;
    /// <summary>
    /// Blessing cap of the next-star row. A cap of 0 makes the bar read full at 100%.
    /// </summary>
    private int maxSum;
    /// <summary>
    /// Latch that stops a second direct upgrade request. It is set when one is sent and cleared
    /// only by SetStarData.
    /// </summary>
    private bool msgBL = false;
    private Transform valuePar;
    /// <summary>
    /// The four property row transforms under ValuePar, reloaded by ShowEquipStarProperty.
    /// </summary>
    private List<Transform> values = new List<Transform>();

    void Start()
    {
        UIEventListener.Get(starBtn).onClick = MSGUpgradeStar;
        UIEventListener.Get(autoStarBtn).onClick = MSGAutoUpgradeStar;
    }

    void Update()
    {

    }

    /// <summary>
    /// 显示法宝升阶界面
    /// </summary>
    public void SetStarData(ArtifactProxy.EquipBase equipBase, bool bl = false)
    {
        // Assigned first because ShowSuccess and ShowEquipStarProperty read mEquipBase instead of
        // taking a parameter. bl is forwarded to ShowStarBenediction: false redraws the blessing
        // bar at once, and true animates it from the last shown value.
        mEquipBase = equipBase;
        ShowStar((int)equipBase.ServerEquipInfo.dwStar);
        ShowItemIcon(equipBase, bl);
        ShowSuccess(type);
        // Clearing the latch here re-enables the direct upgrade button after each refresh.
        msgBL = false;
        ShowEquipStarProperty();
    }

    /// <summary>
    /// 显示阶数
    /// </summary>
    /// <param name="star"></param>
    private void ShowStar(int star)
    {
        // overflow counts stars above the number of star sprites. With 5 sprites and star 7,
        // it is 2: all 5 show, and the first 2 use the Star5 sprite.
        int overflow = 0;
        if (star > starS.Length)
        {
            overflow = star - starS.Length;
        }
        if (overflow != 0)
        {
            for (int i = 0; i < starS.Length; i++)
            {
                starS[i].spriteName = "SG_UI_ACustomsPass_Star";
                starS[i].gameObject.SetActive(true);
                if (i < overflow)
                {
                    starS[i].spriteName = "SG_UI_ACustomsPass_Star5";
                }
            }
            return;
        }
        // Without overflow, the first star sprites are lit and the rest use the dimmed StarB
        // sprite; for example, star 3 with 5 sprites lights 3 and dims 2. Visibility is not
        // changed on this path.
        for (int i = 0; i < starS.Length; i++)
        {
            if (i < star)
            {
                starS[i].spriteName = "SG_UI_ACustomsPass_Star";
            }
            else
            {
                starS[i].spriteName = "SG_UI_ACustomsPass_StarB";
            }
        }
    }

    /// <summary>
    /// 显示升阶物品
    /// </summary>
    /// <param name="info"></param>
    private void ShowItemIcon(ArtifactProxy.EquipBase info, bool bl)
    {
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        // Costs shown are those of the next star (current + 1). A null row means no further star
        // exists; then both cost icons are hidden and the blessing bar keeps its previous display.
        ArtifactStar tmpDbInfo = DBStore.instance.getArtifactStarbyTypeAndStar(info.Artifact.StarId, (int)info.ServerEquipInfo.dwStar + 1);
        PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (tmpDbInfo != null)
        {
            if (tmpDbInfo.CostItem2.Count > 0)
            {
                // Only the first CostItem2 entry is shown. The icon held in go is passed back in
                // and re-parented under iconPar1 on every refresh.
                go = Game.GetResourceManager().GetIconByKey(go, tmpDbInfo.CostItem2[0].id
                                            , IconType.ItemIcon, 10, IconSize.Thick);
                go.transform.parent = iconPar1.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = Vector3.zero;
                UILabel countLabel = iconPar1.GetComponentByLocalPath<UILabel>("Num");
                // Shown as owned/required, for example 3/5. It is red when the bag holds fewer
                // than required, otherwise the panel's brown text colour.
                countLabel.text = string.Format("[b]{0}/{1}",
                    playerBagProxy.GetItemCountByID(tmpDbInfo.CostItem2[0].id), tmpDbInfo.CostItem2[0].count);
                if (playerBagProxy.GetItemCountByID(tmpDbInfo.CostItem2[0].id) >= tmpDbInfo.CostItem2[0].count)
                {
                    countLabel.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    countLabel.color = Color.red;
                }
                iconPar1.gameObject.SetActive(true);
            }
            else
            {
                iconPar1.gameObject.SetActive(false);
            }
            if (tmpDbInfo.CostResourse.Count > 0)
            {
                // Only the first CostResourse entry is shown, compared against the player's
                // silver. With no entry the cost reads 0 in the normal colour.
                if (tmpDbInfo.CostResourse[0].count <= mPlayerProxy.silver)
                {
                    consume.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    consume.color = Color.red;
                }
                consume.text = string.Format("[b]{0}", tmpDbInfo.CostResourse[0].count);
            }
            else
            {
                consume.color = new Color32(89, 65, 49, 255);
                consume.text = string.Format("[b]{0}", 0);
            }
            // The blessing cap comes from this next-star row, so the bar is refreshed only when
            // such a row exists.
            ShowStarBenediction((int)mEquipBase.ServerEquipInfo.dwStarBenediction, bl,
                                                           tmpDbInfo.ArtifactStrengthenBlessMax);
        }
        else
        {
            iconPar1.gameObject.SetActive(false);
            iconPar2.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 升阶按钮变化
    /// </summary>
    /// <param name="value"></param>
    /// <param name="btn"></param>
    private void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        // Only an exact value of 1 leaves the button clickable; any lower alpha disables its
        // collider. Labels among direct children keep their outline only at full alpha, and deeper
        // descendants are not touched.
        if (value == 1)
        {
            btn.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            btn.GetComponent<BoxCollider>().enabled = false;
        }

        if (btn.GetComponent<UIWidget>() != null)
        {
            btn.GetComponent<UIWidget>().alpha = value;
        }

        for (int i = 0; i < btn.transform.childCount; i++)
        {
            GameObject tmpObj = btn.transform.GetChild(i).gameObject;
            if (tmpObj.GetComponent<UIWidget>() != null)
            {
                tmpObj.GetComponent<UIWidget>().alpha = value;
                if (tmpObj.GetComponent<UILabel>() != null)
                {
                    if (value >= 1)
                    {
                        tmpObj.GetComponent<UILabel>().effectStyle = UILabel.Effect.Outline;
                    }
                    else
                    {
                        tmpObj.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 显示祝福值
    /// </summary>
    /// <param name="sum"></param>
    /// <param name="bl"></param>
    private void ShowStarBenediction(int sum, bool bl, int max)
    {
        // nSum and maxSum are stored on both paths so that the tween callbacks can divide by the
        // cap and later requests can reset cSum.
        nSum = sum;
        maxSum = max;
        if (!bl)
        {
            // Without animation the bar jumps straight to sum and cSum follows, so a later
            // animated call starts from here.
            cSum = sum;
            nSum = sum;
            if (max != 0)
            {
                blessObj.SetActive(false);
                // A value that is not a whole multiple of the cap gets two decimals: sum 50 with
                // max 200 gives 25.00%, while sum 200 with max 200 gives 100%. A zero sum hides
                // the bar.
                if (sum % max != 0)
                {
                    percentLab.text = string.Format("[b]{0:N2}%", (float)sum / (float)max * 100);
                }
                else
                {
                    percentLab.text = string.Format("[b]{0}%", (float)sum / (float)max * 100);
                }

                percentSpr.value = (float)sum / (float)max;

                if (sum == 0)
                {
                    percentSpr.gameObject.SetActive(false);
                }
                else if (sum != 0)
                {
                    percentSpr.gameObject.SetActive(true);
                }
            }
            else
            {
                // A cap of 0 draws the bar full at 100% instead of dividing by zero.
                blessObj.SetActive(false);
                percentLab.text = string.Format("[b]{0}%", 100);
                percentSpr.value = 1;
                percentSpr.gameObject.SetActive(true);
            }
        }
        else
        {
            if (max != 0)
            {
                blessObj.SetActive(false);
                // A running tween of the same name is stopped first, so two animations never write
                // to the bar at once.
                if (gameObject.GetComponents(typeof(iTween)).Length != 0)
                {
                    iTween.StopByName(gameObject, "ShowSuccessEff");
                }
                // iTween calls percentSprEff with each interpolated value from cSum to sum over
                // 0.5 seconds, then calls OverPercentSprEff with sum. When max is 0, nothing
                // animates and the bar keeps its previous display.
                iTween.ValueTo(gameObject, iTween.Hash("name", "ShowSuccessEff", "from", cSum, "to", sum, "time", 0.5f,
                    "onupdate", "percentSprEff", "oncomplete", "OverPercentSprEff", "oncompleteparams", sum));
            }
            else
            {
                blessObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 显示成功率
    /// </summary>
    /// <param name="y"></param>
    private void ShowSuccess(int y)
    {
        UISprite successIcon1 = iconPar1.GetComponentByLocalPath<UISprite>("Sprite/Sprite");
        UISprite successIcon2 = iconPar2.GetComponentByLocalPath<UISprite>("Sprite/Sprite");


        // The rate text is localized from RateShow of the next-star row and is hidden at the top
        // star.
        ArtifactStar star = DBStore.instance.getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, (int)mEquipBase.ServerEquipInfo.dwStar + 1);
        if (star != null)
        {
            //成功率
            success.text = string.Format("{0}", Game.GetLanguageByKey(star.RateShow));
            success.gameObject.SetActive(true);
        }
        else
        {
            success.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Per-frame tween callback. Unlike the static display, the percentage is truncated to an
    /// integer: 150 of 200 shows 75%. cSum tracks the value, so an interrupted animation restarts
    /// from where it stopped.
    /// </summary>
    private void percentSprEff(float vale)
    {
        if (maxSum != 0)
        {
            percentSpr.value = vale / maxSum;
            percentLab.text = string.Format("[b]{0}%", (int)(vale / maxSum * 100));
            cSum = (int)vale;
        }
        else
        {
            percentSpr.value = 1;
            percentLab.text = string.Format("[b]{0}%", 100);
            cSum = (int)vale;
        }
    }

    /// <summary>
    /// Completion callback. value is the target sum passed through oncompleteparams and parsed back
    /// to int. It snaps the bar to the exact final ratio and hides the bar when the result is 0.
    /// </summary>
    private void OverPercentSprEff(object value)
    {
        if (maxSum != 0)
        {
            cSum = int.Parse(value.ToString());
            percentSpr.value = (float)cSum / (float)maxSum;

            percentLab.text = string.Format("[b]{0}%", (int)((float)cSum / (float)maxSum * 100));

            if (cSum == 0)
            {
                percentSpr.gameObject.SetActive(false);
            }
            else
            {
                percentSpr.gameObject.SetActive(true);
            }
        }
        else
        {
            percentSpr.value = 1;
            percentLab.text = string.Format("[b]{0}%", 100);
            percentSpr.gameObject.SetActive(true);
        }
    }

    private void MSGIcon(GameObject go)
    {
        // int.TryParse leaves 0 when the parent name is not a number. The handlers treat 0 like
        // any value other than 1.
        type = 0;
        int.TryParse(go.transform.parent.name, out type);
        ShowSuccess(type);
    }

    /// <summary>
    /// 升阶
    /// </summary>
    /// <param name="go"></param>
    private void MSGUpgradeStar(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        // Needs a next-star row. At the top star tmpDbInfo is null, and nothing is sent.
        ArtifactStar tmpDbInfo = DBStore.instance.getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, (int)mEquipBase.ServerEquipInfo.dwStar + 1);
        if (tmpDbInfo == null) return;
        //国家等级判断
        if (!CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_STAR))
        {
            // Refused when the player's level does not unlock star-ups; the tip fills in the value
            // of role base entry 162.
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH, Game.GetLanguageByKey("EquipAdd141001",
                new string[] { DBStore.instance.getRoleBase(162).Value }));
            return;
        }
        // Checks run in order: strength level, then the first CostResourse coin cost via
        // ErrorCodeWnd.PlayerInfoCoin, then the item matching the cost mode. A failed coin check
        // ends the handler without a message from this method.
        if (mEquipBase.ServerEquipInfo.dwStrength >= tmpDbInfo.RequiredStrengthenLevel)
        {
            if (ErrorCodeWnd.PlayerInfoCoin(tmpDbInfo.CostResourse[0].id, tmpDbInfo.CostResourse[0].count, false))
            {
                if (type == 1)
                {
                    if (playerBagProxy.GetItemCountByID(tmpDbInfo.CostItem[0].id) >= tmpDbInfo.CostItem[0].count)
                    {
                        // In mode 1, once the current star reaches the value in role base entry
                        // 195, the request goes through a confirmation dialog instead. That path
                        // neither checks nor sets msgBL.
                        if (mEquipBase.ServerEquipInfo.dwStar >= int.Parse(DBStore.instance.getRoleBase(195).Value))
                        {
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00131"), SendUpgradeStar);
                        }
                        else
                        {
                            // The latch lets only one request out per refresh, so repeated clicks
                            // before SetStarData runs again send nothing.
                            if (!msgBL)
                            {
                                msgBL = true;
                                SendUpgradeStar();
                            }
                        }
                    }
                    else
                    {
                        Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH,
                            Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
                else
                {
                    if (playerBagProxy.GetItemCountByID(tmpDbInfo.CostItem2[0].id) >= tmpDbInfo.CostItem2[0].count)
                    {
                        if (!msgBL)
                        {
                            msgBL = true;
                            // The path for modes other than 1 builds the request inline with the
                            // current star, then resets cSum to the latest known blessing so the
                            // next animated refresh starts from it.
                            ArtifactProxy.SendReqEquipStar(new NGReqEquipStar()
                            {
                                qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId,
                                dwStarType = (uint)type,
                                dwCurrentStar = mEquipBase.ServerEquipInfo.dwStar
                            });
                            cSum = nSum;
                        }
                    }
                    else
                    {
                        //物品不足
                        Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH,
                            Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
            }
        }
        else
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH,
                Game.GetLanguageByKey("Artifact00023", new object[] { tmpDbInfo.RequiredStrengthenLevel }));
        }
    }

    /// <summary>
    /// Confirmation callback for the mode-1 path. It sends the current cost mode and resets the
    /// animation start to nSum.
    /// </summary>
    private void SendUpgradeStar()
    {
        ArtifactProxy.SendReqEquipStar(new NGReqEquipStar()
        {
            qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId,
            dwStarType = (uint)type,
            dwCurrentStar = mEquipBase.ServerEquipInfo.dwStar
        });
        cSum = nSum;
    }

    /// <summary>
    /// 自动升阶
    /// </summary>
    /// <param name="go"></param>
    private void MSGAutoUpgradeStar(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1007);
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        ArtifactStar tmpDbInfo = DBStore.instance.getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, (int)mEquipBase.ServerEquipInfo.dwStar + 1);
        if (tmpDbInfo == null) return;

        // Uses the same next-star and strength checks as the single upgrade. The currency check
        // instead uses the RA_GOLD attribute and also needs at least one CostResourse entry. For
        // either cost mode the request is sent only after confirmation, and neither the level
        // check nor msgBL applies.
        if (mEquipBase.ServerEquipInfo.dwStrength >= tmpDbInfo.RequiredStrengthenLevel)
        {
            if (tmpDbInfo.CostResourse.Count > 0 && ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, tmpDbInfo.CostResourse[0].count, false))
            {
                if (type == 1)
                {
                    if (playerBagProxy.GetItemCountByID(tmpDbInfo.CostItem[0].id) >= tmpDbInfo.CostItem[0].count)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00129"), SendAutoUpgradeStar);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH,
                            Game.GetLanguageByKey("EquipUI000025"));
                    }

                }
                else
                {
                    if (playerBagProxy.GetItemCountByID(tmpDbInfo.CostItem2[0].id) >= tmpDbInfo.CostItem2[0].count)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00129"), SendAutoUpgradeStar);
                    }
                    else
                    {
                        Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH,
                            Game.GetLanguageByKey("EquipUI000025"));
                    }
                }
            }
        }
        else
        {
            Facade.Instance.SendNotification(DJNotificationType.TIPS_MSGBOX_FRESH,
                Game.GetLanguageByKey("Artifact00023", new object[] { tmpDbInfo.RequiredStrengthenLevel }));
        }
    }

    /// <summary>
    /// Sent with star type 3 regardless of the current cost mode; the click sound plays again on
    /// confirmation.
    /// </summary>
    private void SendAutoUpgradeStar()
    {
        Game.GetAudioManager().PlayUIAudio(1007);
        ArtifactProxy.SendReqEquipStar(new NGReqEquipStar()
        {
            qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId,
            dwStarType = 3,
            dwCurrentStar = mEquipBase.ServerEquipInfo.dwStar
        });
        cSum = nSum;
    }

    private void ShowEquipStarProperty()
    {
        // The four rows are looked up again on every call, so values always holds exactly these
        // four transforms.
        valuePar = gameObject.GetComponentByLocalPath<Transform>("ValuePar");
        values = new List<Transform>
        {
            gameObject.GetComponentByLocalPath<Transform>("ValuePar/1"),
            gameObject.GetComponentByLocalPath<Transform>("ValuePar/2"),
            gameObject.GetComponentByLocalPath<Transform>("ValuePar/3"),
            gameObject.GetComponentByLocalPath<Transform>("ValuePar/4")
        };
        // Properties are computed twice from the same artifact and strengthen data, once with the
        // current star and once with the next-star row, so their difference is the gain from the
        // star.
        var star = DBStore.instance.getArtifactStarbyTypeAndStar(mEquipBase.Artifact.StarId, mEquipBase.Star.Star + 1);
        Dictionary<CommonDefine.HeroProperty, int> originaldic = CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactDasisPrpperty(mEquipBase.Artifact,
                     mEquipBase.Strengthen, mEquipBase.Star));
        Dictionary<CommonDefine.HeroProperty, int> newdic = CalculateProperty.GetInstance().CalculateHeroProperty(CalculateProperty.GetInstance().ArtifactDasisPrpperty(mEquipBase.Artifact,
                    mEquipBase.Strengthen, star));

        ShowEquipStarValue(originaldic, newdic);
    }

    private void ShowEquipStarValue(Dictionary<CommonDefine.HeroProperty, int> ovalue,
                 Dictionary<CommonDefine.HeroProperty, int> nvalue)
    {
        // index counts the rows filled. Fight is skipped, and a property absent from the current
        // set is shown as rising from 0. Beyond four properties no row is drawn, but index still
        // grows.
        var index = 0;
        if (nvalue != null)
        {
            foreach (var item in nvalue)
            {
                if (item.Key == CommonDefine.HeroProperty.Fight) continue;
                if (ovalue.ContainsKey(item.Key))
                {
                    ShowEquipStarValueData(item.Key, ovalue[item.Key], nvalue[item.Key], index);
                }
                else
                {
                    ShowEquipStarValueData(item.Key, 0, nvalue[item.Key], index);
                }
                index++;
                
            }
        }

        // Rows below index are shown and the rest hidden; with a null nvalue all four are hidden.
        for (var i = 0; i < values.Count; i++)
        {
            if (i < index)
            {
                values[i].gameObject.SetActive(true);
            }
            else
            {
                values[i].gameObject.SetActive(false);
            }
        }

        // Lays out the visible rows in their UIGrid parent; this needs at least one entry in
        // values.
        values[0].parent.GetComponent<UIGrid>().Reposition();
    }

    private void ShowEquipStarValueData(CommonDefine.HeroProperty name, int ovalue, int nvalue, int index)
    {
        // The bounds check drops properties beyond the four available rows.
        if (values.Count > index)
        {
            UILabel Name = values[index].gameObject.GetComponentByLocalPath<UILabel>("Name");
            UILabel Value = values[index].gameObject.GetComponentByLocalPath<UILabel>("Value");
            UILabel AddValue = values[index].gameObject.GetComponentByLocalPath<UILabel>("AddValue");
            Name.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);
            Value.text = string.Format("[b]{0}", ovalue);
            // Only a gain is shown: old 100 and new 130 gives +30, while an equal or lower value
            // clears the label.
            if (nvalue > ovalue)
            {
                AddValue.text = string.Format("[b]+{0}", (nvalue - ovalue));
            }
            else
            {
                AddValue.text = string.Empty;
            }
        }
    }
}
