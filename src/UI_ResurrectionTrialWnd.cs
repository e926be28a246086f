/*
 * Confirmation dialog for buying a trial relive. SetResurrectionTrialData shows it with role-base
 * entry 59 as the label text. Confirm hides it and, if the diamond check passes, calls
 * SendReqBuyRelive with that same entry parsed as an int.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UI_ResurrectionTrialWnd : MonoBehaviour {

	public UILabel resurrectionNum;
	public GameObject confirmBtn;
	public GameObject cancelBtn;
	// Use this for initialization
	void Start () 
    {
		UIEventListener.Get( confirmBtn ).onClick = this.MSGConfirm;
		UIEventListener.Get( cancelBtn ).onClick = this.MSGCancel;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 复活，设置数据
	/// </summary>
	public void SetResurrectionTrialData()
	{
        gameObject.SetActive( true );
		resurrectionNum.text = ((DBStore)DBStore.instance).getRoleBase(59).Value;
	}

	private void MSGConfirm( GameObject go )
	{
		this.gameObject.SetActive( false );
		// The entry is parsed twice, once for the check and once for the request, and int.Parse
		// throws if it is not numeric.
		if( ErrorCodeWnd.PlayerInfoCheck( PlayerProxy.RoleAttrType.RA_DIAMOND, int.Parse( ((DBStore)DBStore.instance).getRoleBase(59).Value ), false ) )
			HeroTrialProxy.SendReqBuyRelive( int.Parse( ((DBStore)DBStore.instance).getRoleBase(59).Value ) );
	}

	//执行取消操作
	private void MSGCancel( GameObject go )
	{
		this.gameObject.SetActive( false );
	}
}
