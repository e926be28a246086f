/*
 * Acts as one row of the server list in one of three roles: a blank placeholder, a title row, or a
 * real server showing its ID, name and status sprite. The server-select window picks the role
 * through the Init overload it calls and later reads serverId when the row is clicked. itemState
 * records which role, or which server status, the row currently holds.
 */
using UnityEngine;

public class ServerOption : MonoBehaviour 
{
    #region Fields
    public UISprite sprtServerBackg;
    public UISprite sprtServerState;
    public UILabel lblServerId;
    public UILabel lblServerName;
    public GameObject objServerTag;            //服务器情况的标志信息
    #endregion

    /// <summary>
    /// Read by the server-select window when the row is clicked, to set the login selection.
    /// </summary>
    public int serverId = 0;
    public EServerStatus itemState = EServerStatus.ESS_EMPTY;

    public enum EServerCategory
    {
        ESC_LAST_LOGGED_IN = 0,     //最近登录
        ESC_ALL_SERVER = 1,      //全部服务器
    }

    /// <summary>
    /// Values 1 to 5 are the raw ServerStatus integers received in DBServerData, and they are cast
    /// directly to this enum. ESS_TITLE (6) and ESS_EMPTY (7) only mark local row kinds.
    /// </summary>
    public enum EServerStatus
    {
        ESS_NORMAL = 1,   //正常
        ESS_FULL = 2,     //拥挤
        ESS_MAINTAIN = 3,   //维护
        ESS_NOOPEN = 4,   //停机
        ESS_RECOMMEND = 5,       //推荐
        ESS_TITLE,                //标题项
        ESS_EMPTY,                //空白项
    }
    #region 生命周期函数
    void Start()
    {

    }
    #endregion
    #region 对外公开的方法
    /// <summary>
    /// Hides every widget but leaves the button components enabled. The window adds no click
    /// handler to these rows.
    /// </summary>
    public void Init()
    {
        lblServerName.enabled = false;
        sprtServerState.enabled = false;
        lblServerId.enabled = false;
        sprtServerBackg.enabled = false;
        this.itemState = EServerStatus.ESS_EMPTY;
    }
    public void Init(EServerCategory serverState)
    {
        lblServerName.enabled = false;
        sprtServerState.enabled = false;
        lblServerId.enabled = false;
        sprtServerBackg.enabled = false;

        // The button, offset, scale and sound components are used without null checks, so the
        // prefab must carry all four or this throws.
        UIButton button = GetComponent<UIButton>();
        button.enabled = false;
        UIButtonOffset offset = GetComponent<UIButtonOffset>();
        offset.enabled = false;
        UIButtonScale scale = GetComponent<UIButtonScale>();
        scale.enabled = false;
        UISoundVolume sound = GetComponent<UISoundVolume>();
        sound.enabled = false;

        // Widens the hit area to 640x64, centred 160 units to the right.
        BoxCollider collider = GetComponent<BoxCollider>();
        if (null != collider)
        {
            collider.center = new Vector3(160, 0, -1);
            collider.size = new Vector3(640, 64);
        }

        switch (serverState)
        {
            case EServerCategory.ESC_LAST_LOGGED_IN:
                break;
            case EServerCategory.ESC_ALL_SERVER:
                break;
            default:
                break;
        }

        this.itemState = EServerStatus.ESS_TITLE;
    }
    /// <summary>
    /// 根据给定的信息添加列表列项
    /// </summary>
    /// <param name="id">服务器id</param>
    /// <param name="isExistRole">当前角色是否存在</param>
    /// <param name="state">当前服务器状态</param>
    public void Init(int id, bool isExistRole, EServerStatus state, string serverName = "")
    {
        this.serverId = id;
        string name = serverName;
        // A null or empty server name is replaced with localized text.
        if (string.IsNullOrEmpty(name))
        {
            name = Game.GetLocalization().GetText("LqUILocal", 910);
        }
        this.lblServerId.text = "[b]" + id.ToString();

        switch (state)
        {
            case EServerStatus.ESS_NORMAL:                
                // Only ESS_NORMAL turns on objServerTag. Other states leave it as it was.
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq2";                
                this.objServerTag.SetActive(true);
                
                break;
            case EServerStatus.ESS_FULL:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq1";
                break;
            case EServerStatus.ESS_MAINTAIN:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq3";
                break;
            case EServerStatus.ESS_NOOPEN:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq3";
                break;
            case EServerStatus.ESS_RECOMMEND:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq2";

                break;
            default:
                break;
        }

        // After the sprite name changes, this resizes the sprite to its source pixel size.
        sprtServerState.MakePixelPerfect();

        this.SetLabelContent(this.lblServerName, name);
        this.itemState = state;

    }

    /// <summary>
    /// Does the same as the ID-based overload, but reads the values from a DBServerData. A status
    /// outside 1 to 5 picks no sprite, and the raw cast value is still stored in itemState.
    /// </summary>
    public void Init(DBServerData data)
    {
        this.serverId = data.ServerID;
        string name = data.ServerName;
        if (string.IsNullOrEmpty(name))
        {
            name = Game.GetLocalization().GetText("LqUILocal", 910);
        }
        this.lblServerId.text = "[b]" + data.ServerID.ToString();

        switch ((EServerStatus)data.ServerStatus)
        {
            case EServerStatus.ESS_NORMAL:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq2";
                this.objServerTag.SetActive(true);
                break;
            case EServerStatus.ESS_FULL:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq1";
                break;
            case EServerStatus.ESS_MAINTAIN:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq3";
                break;
            case EServerStatus.ESS_NOOPEN:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq3";
                break;
            case EServerStatus.ESS_RECOMMEND:
                this.sprtServerState.spriteName = "SG_UI_AServer_fwq2";

                break;
            default:
                break;
        }

        sprtServerState.MakePixelPerfect();

        this.SetLabelContent(this.lblServerName, name);
        this.itemState = (EServerStatus)data.ServerStatus;

    }

    #endregion
    #region 私有方法
    /// <summary>
    /// Prefixes the NGUI "[b]" bold tag. A null label is skipped.
    /// </summary>
    private void SetLabelContent(UILabel label, string content)
    {
        if (null != label)
        {
            label.text = "[b]" + content;
        }
    }
    #endregion
}
