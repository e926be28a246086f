/*
 * Drives a rename dialog in which ShowWnd must run first, because it fetches the player proxy that
 * BtnShow and the confirm path read, loads the length limit and price, lays out the guide or paid
 * variant and fills the input with a random name free of shield words. Typing re-colours the tip
 * against maxLen, and the random button draws a new name. Confirming goes through OnClickSureBtn,
 * which normalises and validates the text before SureChangeName applies the length, cost and
 * shield checks and sends the request. A one-second repeating timer replays a rotation tween on
 * the random button, and Cancel stops it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// Rename window: suggests a random name, checks its length against role-name config rows 1 and 2,
/// rejects shield words, and charges the diamond cost from row 6 unless started from the guide or
/// the name is still the original one (shown as free).
/// </summary>
public class ChangeNameWndComponent : MonoBehaviour
{
    public UIInput name;
    public UIButton cancleBtn;
    public UIButton sureBtn;
    public GameObject randomNameBtn;
    public UILabel pay;
    public GameObject free;
    public UITexture bg;
    public UIButton sureBtn_guide;//初次进入游戏时的sure
    public UILabel tips;
    public GameObject comeCity;
    public UILabel PleaseChangeName;
    /// <summary>
    /// Rename price read from config row 6, set only when the window is shown outside the guide,
    /// which is also the only case in which SureChangeName charges it.
    /// </summary>
    private int diam;
    PlayerProxy proxy;
    private bool isGuide;
    /// <summary>
    /// Maximum name length compared with string.Length, so each UTF-16 unit counts as one
    /// character.
    /// </summary>
    private int maxLen;
    void Start()
    {
        Vector2 size = Game.GetUIRootSize();
        // Example: a 1280x720 UI root gives a 1284x744 background.
        int height = (int)size.y + 24;
        int width = (int)size.x + 4;
        bg.SetDimensions(width, height);

        UIEventListener.Get(sureBtn_guide.gameObject).onClick = OnClickSureBtn;
        UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
        UIEventListener.Get(cancleBtn.gameObject).onClick = OnClickCancleBtn;
        UIEventListener.Get(randomNameBtn.gameObject).onClick = OnClickRandomNameBtn;

        // Replaces any existing onChange delegates with this single one, which NGUI resolves by
        // method name, so renaming onchange breaks the live length tip without a compile error.
        List<EventDelegate> onchangeEvent = new List<EventDelegate>();
        name.onChange = onchangeEvent;
        EventDelegate handler = new EventDelegate();
        handler.target = this;
        handler.methodName = "onchange";
        onchangeEvent.Add(handler);
        // Fires at once and then every second, and the IsInvoking check keeps a second timer from
        // being registered for the same method.
        if (!IsInvoking("InvockRepeadOnePlay"))
        {
            InvokeRepeating("InvockRepeadOnePlay", 0f, 1.0f);
        }
    }
    /// <summary>
    /// Acts only while the input has focus, so a value set while it is unfocused leaves the tip
    /// unchanged. Example: with maxLen 6, a 7-character value turns the tip red with the too-long
    /// text, and going back to 6 restores the brown hint.
    /// </summary>
    void onchange()
    {
        if (name.isSelected)
        {
            int len = name.value.Length;
            if (len > maxLen)
            {
                tips.color = new Color(0.92549020f, 0, 0);
                tips.text = Game.GetLanguageByKey("RoleInform0010");
            }
            else
            {
                tips.color = new Color(0.41960785f, 0.18823530f, 0.06274510f);
                tips.text = Game.GetLanguageByKey("RoleInformCode0008");
            }
        }
    }
    /// <summary>
    /// Rewinds and replays the rotation tween on each timer tick, which needs a child named
    /// Background that carries a TweenRotation.
    /// </summary>
    void InvockRepeadOnePlay()
    { 
        TweenRotation tween = randomNameBtn.transform.FindChild("Background").GetComponent<TweenRotation>();
        tween.enabled = true;
        tween.ResetToBeginning();
        tween.PlayForward();
    }
    /// <summary>
    /// isGuide selects the first-entry layout with no price, and any other call shows the paid
    /// layout. The proxy is fetched before BtnShow because BtnShow reads its player info.
    /// </summary>
    public void ShowWnd(bool isGuide)
    {
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        this.isGuide = isGuide;

        if (isGuide)
        {
            Game.GetAudioManager().PlayUIAudio(900001);//剧情NPC音效
        }
        // Row 2 holds the maximum length, and if its value does not parse, int.TryParse leaves
        // maxLen at 0.
        SanGuo.DB.RoleNameBase temp = SanGuo.DB.DBStore.instance.getRoleNameBase(2);
        int.TryParse(temp.Value, out maxLen);
        // Alpha 0 hides the tip until typing or the random button sets an opaque colour.
        tips.color = new Color(0.41960785f, 0.18823530f, 0.06274510f,0);
        tips.text = Game.GetLanguageByKey("RoleInformCode0008");
        randomNameBtn.gameObject.SetActive(true);
        // Passes isGuide, which only toggles comeCity, while the free-or-price choice inside
        // depends on the player's original-name flag.
        BtnShow(isGuide);
        if (isGuide)
        {
            randomNameBtn.transform.localPosition = new Vector3(252, -122, 0);
            name.transform.localPosition = new Vector3(73, -126, 0);
            tips.transform.localPosition = new Vector3(96,-170,0);
            PleaseChangeName.transform.localPosition = new Vector3(32, -78, 0);
            PleaseChangeName.text = Game.GetLanguageByKey("CreatName00002");//这是您的全新的名字。
        }
        else
        {
            SanGuo.DB.RoleNameBase priceRow = SanGuo.DB.DBStore.instance.getRoleNameBase(6);
            int.TryParse(priceRow.Value, out diam);
            randomNameBtn.transform.localPosition = new Vector3(252, -125, 0);
            name.transform.localPosition = new Vector3(73, -129, 0);
            tips.transform.localPosition = new Vector3(96,-173,0);
            PleaseChangeName.transform.localPosition = new Vector3(32, -70, 0);
            PleaseChangeName.text = Game.GetLanguageByKey("CreatName00003");//修改姓名需要花费钻石。
            pay.text = diam.ToString(); 
        }
        // Redraws until no shield word matches, and the silent check (false) shows no message for
        // rejected draws.
        name.value = GetRandomName();
        while (!CheckShieldWord(name.value,false))
        {
            name.value = GetRandomName();
        }
        name.transform.FindChild("Label").GetComponent<UILabel>().alpha = 0f;
    }

    /// <summary>
    /// Every call hides the guide confirm button and shows the normal confirm and cancel buttons,
    /// so both layouts confirm through sureBtn.
    /// </summary>
    void BtnShow(bool show)
    {
        bool isInitial = show;
        comeCity.SetActive(isInitial);
        sureBtn_guide.gameObject.SetActive(false);
        cancleBtn.gameObject.SetActive(true);
        sureBtn.gameObject.SetActive(true);
        // An original name shows "free" instead of the price, and SureChangeName then neither checks
        // nor charges diam.
        if (proxy.playerBaseInfo.isOrgimalName)
        {
            free.SetActive(true);
            pay.gameObject.SetActive(false);
        }
        else
        {
            free.SetActive(false);
            pay.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Both confirm buttons share this handler. It normalises the text through
    /// CommonFunc.DealNameString and writes it back before any check, so the comparisons and length
    /// checks see the cleaned value. An unchanged name, an invalid string and an empty field each
    /// stop here with their own message.
    /// </summary>
    void OnClickSureBtn(GameObject obj)
    { 
        if (!string.IsNullOrEmpty(name.value))
        {
            string str = CommonFunc.DealNameString(name.value);
            name.value = str;
            name.UpdateLabel();
            if (proxy.name.Equals(name.value))
            {
                Game.GetAudioManager().PlayUIAudio(1002);//按钮-不可点
                Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, Game.GetLanguageByKey("RoleInformCode0003"));
            }
            else if (CommonFunc.IsValidNameString(name.value))
            {
                // isGuide is set from ShowWnd's parameter each time the window is shown.
                SureChangeName(isGuide);
            }
            else
            {
                Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, Game.GetLanguageByKey("RoleInformCode0005"));
            }
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1002);//按钮-不可点
            Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, Game.GetLanguageByKey("Des0xB117"));//姓名不能为空。
        }
    }
    /// <summary>
    /// Order: min length, max length, then the guide or original-name path (no charge) or the
    /// diamond check; the shield check comes last and shows its own message.
    /// </summary>
    private void SureChangeName(bool comeGuide)
    {
        int lenMin = 0;
        // Row 1 holds the minimum, and an unparsable value leaves lenMin at 0, so only the maximum
        // applies. Example: lenMin 2 and maxLen 6 accept 2 to 6 characters, reject 1 with the
        // minimum message and reject 7 with the maximum message, each formatted with its limit.
        int.TryParse(SanGuo.DB.DBStore.instance.getRoleNameBase(1).Value, out lenMin);
        int len = name.value.Length;
        if (len < lenMin)
        {
            Game.GetAudioManager().PlayUIAudio(1002);//按钮-不可点
            Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, string.Format(Game.GetLanguageByKey("RoleInformCode0001"), lenMin));//姓名长度不能少于X个字符。
        }
        else if (len > maxLen)
        {
            Game.GetAudioManager().PlayUIAudio(1002);//按钮-不可点
            Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, string.Format(Game.GetLanguageByKey("RoleInformCode0002"), maxLen));//姓名长度不能超过X个字符
        }
        else if (comeGuide || proxy.playerBaseInfo.isOrgimalName)
        {
            if (CheckShieldWord(name.value, true))
            {
                Game.GetAudioManager().PlayUIAudio(1001);//按钮-点击
                proxy.ReqModNick(name.value);                
            }
        }
        else
        {
            // Example: with diam 100 and 150 diamonds, the request is sent and SetDiamondUse is
            // then called with CHANGE_NICKNAME, 1 and 100. With 80 diamonds a confirmation opens
            // instead and nothing is sent, even for a name that would fail the shield check.
            if (proxy.diamond >= diam)
            {
                if (CheckShieldWord(name.value, true))
                {
                    Game.GetAudioManager().PlayUIAudio(1001);//按钮-点击
                    proxy.ReqModNick(name.value);
                    proxy.SetDiamondUse(PlayerProxy.DiamondUse.CHANGE_NICKNAME, 1, diam);
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);//按钮-不可点
                // Confirming runs HandleTwoSure, and no cancel callback is given.
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), HandleTwoSure, (ErrorCodeWnd.Callback)null);//钻石不足
            }
        }
    }
    /// <summary>
    /// Closes the window and stops the repeating tween timer started in Start.
    /// </summary>
    void OnClickCancleBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);//按钮-点击
        Game.GetUIManager().CloseWnd(ChangeNameWnd.NAME);
        if (IsInvoking("InvockRepeadOnePlay"))
        {
            CancelInvoke("InvockRepeadOnePlay");
        }
        //强制引导start
        GuideProxy gproxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        // When the top forced-guide step is at sub-step 1, cancelling advances it two sub-steps,
        // readies the guide and broadcasts the continue notification. A missing guide proxy or
        // step skips all of this.
        if (gproxy != null && gproxy.topForceGuideStep != null && gproxy.topForceGuideStep.curSubGuideID == 1)
        {
            gproxy.ToNextForceSubGuide(false);
            gproxy.ToNextForceSubGuide(false);
            gproxy.ReadyForGuide();
            Facade.Instance.SendNotification(NotifyConst.ON_GUIDE_FORCE_COUNTINUE);
        }
        //end
    }
    void OnClickRandomNameBtn(GameObject obj)
    {
        tips.color = new Color(0.41960785f, 0.18823530f, 0.06274510f);
        tips.text = Game.GetLanguageByKey("RoleInformCode0008");
        Game.GetAudioManager().PlayUIAudio(1001);//按钮-点击
        name.value = GetRandomName();
        while (!CheckShieldWord(name.value,false))
        {
            name.value = GetRandomName();
        }
    }
    /// <summary>
    /// Joins surname and given name with no separator, both looked up from tables keyed from 1.
    /// </summary>
    public string GetRandomName()
    {
        string result = string.Empty;
        string last = string.Empty;
        string first = string.Empty;
        System.Random random = new System.Random();
        // A new System.Random is made per call, and Next's upper bound is exclusive, so lastNum
        // lies in 1..Count-1, a count of 1 yields 1, and a count of 0 makes Next throw because the
        // bounds cross.
        int lastNum = random.Next(1, DBStore.instance.LastNameDic().Count);
        int firstNum = 0;
        int m = DBStore.instance.MaleFirstNameDic().Count;
        int f = DBStore.instance.FemaleFirstNameDic().Count;

        // One draw covers the male and female tables together. With m 10 and f 8, firstNum is
        // 1..17, so 7 gives male key 7 and 13 gives female key 3. Because the bound is exclusive,
        // the else-if test always holds when the first test does not.
        firstNum = random.Next(1, m + f);
        if (firstNum <= m)
        {
            if (DBStore.instance.MaleFirstNameDic().ContainsKey(firstNum))
            {
                first = DBStore.instance.MaleFirstNameDic()[firstNum].Name;
            }
        }
        else if (firstNum < m + f)
        {
            firstNum = firstNum - m;
            if (DBStore.instance.FemaleFirstNameDic().ContainsKey(firstNum))
            {
                first = DBStore.instance.FemaleFirstNameDic()[firstNum].Name;
            }
        }
        // A key missing from a table leaves that part empty instead of failing.
        if (DBStore.instance.LastNameDic().ContainsKey(lastNum))
        {
            last = DBStore.instance.LastNameDic()[lastNum].Surname;
        }
        result = string.Format("{0}{1}", last, first);
        return result;
    }
    /// <summary>
    /// Returns false at the first shield word found as an ordinal, case-sensitive substring of the
    /// input's current value, and true if none matches, skipping entries whose Words is null. With
    /// isCode true it also plays the blocked sound and shows a message, as on confirm, while false
    /// stays silent for random draws.
    /// </summary>
    bool CheckShieldWord(string na ,bool isCode)
    {
        foreach (KeyValuePair<int, ShieldWord> kvp in DBStore.instance.ShieldWordDic())
        {
            if (kvp.Value.Words != null)
            {
                if (name.value.Contains(kvp.Value.Words))
                {
                    if (isCode)
                    {
                        Game.GetAudioManager().PlayUIAudio(1002);//按钮-不可点
                        Facade.Instance.SendNotification(NotifyConst.UI_MESSAGE, Game.GetLanguageByKey("RoleInformCode0004"));//重名
                    }
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Confirm callback of the diamond-shortage prompt: when ErrorCodeWnd.PlayerInfoCheck passes
    /// for the diamond attribute, it sets VIPProxy's recharge flag and opens the VIP window.
    /// </summary>
    private void HandleTwoSure()
    {
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true);
        }
    }
}
