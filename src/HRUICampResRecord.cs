/*
 * Shows the defense record list for camp resource mines and lets the player search for the mine
 * tied to a record. InitData toggles an empty-list placeholder and hands the record count to a
 * PUIWrapContent, which calls InitItemData for each row it fills. Each row stores its record index
 * as its own label text. DealClickUIButton, wired both by Start and through the wrap content,
 * reads that index back from the clicked button's parent, shows the owner window's search panel,
 * sends a match request and hides this list.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System;
using UnityEngine;
public class HRUICampResRecord : MonoBehaviour
{
    /// <summary>
    /// Owner window; supplies the proxy holding mMineDefRecordList and the Find panel controls.
    /// </summary>
    public HRSceneCampResWndComponent mHRSceneCampResWndComponent;
    public PUIWrapContent mWrap;
    private void Start()
    {
        BoxCollider[] boxArray = base.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in boxArray)
        {
            UIEventListener listener = UIEventListener.Get(collider.gameObject);
            listener.onClick = new UIEventListener.VoidDelegate(this.DealClickUIButton);
        }
    }

    private void Update()
    {
    }

    public void InitData()
    {

        UILabel TypeText = PublicFunction.GetComponentByLocalPath<UILabel>(base.gameObject, "PanelBg/BG");
        // The placeholder label is shown only when there are no records.
        if (mHRSceneCampResWndComponent.proxy.mMineDefRecordList.Count <= 0)
        {
            TypeText.gameObject.SetActive(true);
        }
        else
        {
            TypeText.gameObject.SetActive(false);
        }
        PublicFunction.SetPUIWrapContent(mWrap, false, mHRSceneCampResWndComponent.proxy.mMineDefRecordList.Count, 3, DealClickUIButton, InitItemData);
    }
    private void InitItemData(GameObject item, int index)
    {
        SanGuo.Protocol.STDefendRecordCampRes itemData = mHRSceneCampResWndComponent.proxy.mMineDefRecordList[index];
        // The index is written to the row's root label so a Btn click inside the row can parse it
        // back to find this record.
        item.GetComponent<UILabel>().text = index.ToString();
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UILabel timeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Time");
        UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Spr");
        UISprite Campe = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Camp");
        UISprite Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon1"); //单位（举例：村庄）的ICON
        UILabel Icon1Num = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon1/Name");//单位（举例：村庄）的ICON的数量
        UISprite Icon2 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon2");
        UILabel Icon2Num = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon2/Name");
        UISprite Icon3 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon3");
        UILabel Icon3Num = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon3/Name");
        UISprite Icon4 = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon4");
        UILabel Icon4Num = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon4/Name");
        GetRoleCampName(Campe, (int)itemData.campid);
        String legion;
        // Empty names and names of 32 or more characters show no legion tag; other names are
        // wrapped as <name>.
        if (string.IsNullOrEmpty(itemData.legionname) || itemData.legionname.Length >= 32 || itemData.legionname == null || itemData.legionname == string.Empty)
        {
            legion = string.Empty;
        }
        else
        {
            legion = string.Format("<{0}>", itemData.legionname);
        }
        nameLabel.text = string.Format(Game.GetLanguageByKey("CampMineTitle00016"), itemData.name,legion);
        // Elapsed seconds are server time minus record time, each cast to int before subtracting.
        timeLabel.text = string.Format(Game.GetLanguageByKey("CampMineTitle00036"), PublicFunction.TransTimeSecondIntToStringToZheng((int)Game.GetTimeManager().serverTime - (int)itemData.recordtime));
        Icon1.gameObject.SetActive(true);
        // The first icon is shown for every row; icons 2 to 4 are shown with their item picture
        // only when their count is positive.
        Icon1Num.text = string.Format("[b]×{0}", itemData.currency1.count);
        if (itemData.item1.count > 0)
        {
            Icon2.gameObject.SetActive(true);
            SetPic(Icon2.gameObject, (int)itemData.item1.id);
            Icon2Num.text = string.Format("[b]×{0}", itemData.item1.count);
        }
        else
        {
            Icon2.gameObject.SetActive(false);
        }
        if (itemData.item2.count > 0)
        {
            Icon3.gameObject.SetActive(true);
            SetPic(Icon3.gameObject, (int)itemData.item2.id);
            Icon3Num.text = string.Format("[b]×{0}", itemData.item2.count);
        }
        else
        {
            Icon3.gameObject.SetActive(false);
        }
        if (itemData.item3.count > 0)
        {
            Icon4.gameObject.SetActive(true);
            SetPic(Icon4.gameObject, (int)itemData.item3.id);
            Icon4Num.text = string.Format("[b]×{0}", itemData.item3.count);
        }
        else
        {
            Icon4.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Reuses a child named BtnIcon when one exists, otherwise requests a new icon, then parents it
    /// under objs at local (-23, 0, 0) with scale 0.4. Naming it BtnIcon lets the next call on a
    /// recycled row find it again, and its collider is disabled so it does not take the row's
    /// clicks.
    /// </summary>
    private GameObject SetPic(GameObject objs, int id)
    {
        bool isExist = false;
        GameObject iconGo = null;
        Transform trans = objs.transform;
        for (int i = 0; i < trans.childCount; i++)
        {
            GameObject child = trans.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                iconGo = Game.GetResourceManager().GetIconByKey(child, id, IconType.GemIcon, 15, IconSize.Fine);
                isExist = true;
            }
        }
        if (!isExist)
        {
            iconGo = Game.GetResourceManager().GetIconByKey(iconGo, id, IconType.GemIcon, 15, IconSize.Fine);
        }
        iconGo.transform.parent = objs.transform;
        iconGo.transform.localPosition = new Vector3(-23f, 0f, 0f);
        iconGo.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        iconGo.name = "BtnIcon";
        iconGo.GetComponent<BoxCollider>().enabled = false;
        return iconGo;

    }
    /// <summary>
    /// Sets the flag sprite for camp ids 1 to 4; any other id logs a warning and leaves the
    /// previous sprite in place, which a recycled row may still be showing.
    /// </summary>
    private void GetRoleCampName(UISprite Campe, int id)
    {
        switch (id)
        {
            case 1:
                Campe.spriteName = "SG_UI_BCAMP_Flag_wei";
                break;
            case 2:
                Campe.spriteName = "SG_UI_BCAMP_Flag_shu";
                break;
            case 3:
                Campe.spriteName = "SG_UI_BCAMP_Flag_wu";
                break;
            case 4:
                Campe.spriteName = "SG_UI_BCAMP_Flag_qun";
                break;
            default:
                Debug.LogWarning("阵营id 异常 ，id = " + id);
                break;
        }
    }
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseRecord"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            base.gameObject.SetActive(false);
        }
        else if (clickBtn.name.Equals("Btn"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The row index comes from the parent label set in InitItemData; if it fails to parse,
            // selectFind is 0 and the first record is used.
            Int32.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out int selectFind);
            mHRSceneCampResWndComponent.findtime = 1;
            mHRSceneCampResWndComponent.FindText.text = string.Format( Game.GetLanguageByKey("LingKai1015004"));
            mHRSceneCampResWndComponent.Find.SetActive(true);
            // The match request goes through the facade's CampResProxy, using the uid and nid of
            // the selected record.
            CampResProxy proxy = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
            proxy.SendReqMatchMine(mHRSceneCampResWndComponent.proxy.mMineDefRecordList[selectFind].uid, mHRSceneCampResWndComponent.proxy.mMineDefRecordList[selectFind].nid);
            base.gameObject.SetActive(false);
        }
    }
}
