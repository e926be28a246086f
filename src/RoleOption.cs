/*
 * Fills one row of the role list with a character's name, level and VIP level, plus the ID, name
 * and status sprite of the server the character is on.
 */
using UnityEngine;

public class RoleOption : MonoBehaviour 
{
    public UILabel roleName;
    public UILabel level;
    public UILabel vipLevel;
    public UISprite serverState;
    public UILabel serverID;
    public UILabel serverName;

    /// <summary>
    /// Read by the server-select window's role click handler, which makes this server the login
    /// selection.
    /// </summary>
    public int serverid;
    public string rolename = string.Empty;

	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    /// <summary>
    /// Both arguments are dereferenced with no null check. The caller passes only roles whose
    /// server is in the proxy's dictionary.
    /// </summary>
    public void ShowRoleOption(ServerListProxy.DBServerUserData roleData,DBServerData serverData)
    {
        serverid = serverData.ServerID;
        rolename = roleData.nickName;
        roleName.text = "[b]" + roleData.nickName;
        level.text = "[b]" + roleData.level.ToString();
        vipLevel.text = "[b]" + roleData.vipLevel.ToString();
        // The status-to-sprite mapping is the same as on the login screen. Unknown statuses keep
        // the previous sprite.
        switch (serverData.ServerStatus)
        {
            case (int)ServerOption.EServerStatus.ESS_NORMAL:
                serverState.spriteName = "SG_UI_AServer_fwq2"; 
                break;
            case (int)ServerOption.EServerStatus.ESS_FULL:
                serverState.spriteName = "SG_UI_AServer_fwq1";
                break;
            case (int)ServerOption.EServerStatus.ESS_MAINTAIN:
                serverState.spriteName = "SG_UI_AServer_fwq3";
                break;
            case (int)ServerOption.EServerStatus.ESS_NOOPEN:
                serverState.spriteName = "SG_UI_AServer_fwq3";
                break;
            case (int)ServerOption.EServerStatus.ESS_RECOMMEND:
                serverState.spriteName = "SG_UI_AServer_fwq2";
                break;
            default:
                break;
        }

        serverID.text = "[b]" + serverData.ServerID.ToString();
        serverName.text = "[b]" + serverData.ServerName;
    }
}
