/*
 * Confirmation dialog for resetting a hero trial. SetRestTrialData shows it and writes the used
 * free-relive count into resetNum. The confirm button hides it and sends the reset request only if
 * ErrorCodeWnd.PlayerInfoCheck passes for diamonds against role-base entry 55.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

public class UI_ResetTrialWnd : MonoBehaviour {

	//消耗钻石
	public UILabel expenditureNum;
	//重置伙伴次数
	public UILabel resetNum;
	//确认按钮
	public GameObject confirmBtn;
	//取消按钮
	public GameObject cancelBtn;

	// Use this for initialization
	void Start () 
    {
		UIEventListener.Get( confirmBtn ).onClick = this.MSGConfirm;
		UIEventListener.Get( cancelBtn ).onClick = this.MSGCancel;
	}

	/// <summary>
	/// 重置，设置数据
	/// </summary>
	public void SetRestTrialData()
	{
        gameObject.SetActive( true );
		PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy( PlayerProxy.NAME ) as PlayerProxy;
		HeroTrialProxy heroTrialProxy = Facade.Instance.RetrieveProxy( HeroTrialProxy.NAME ) as HeroTrialProxy;
		// The count comes from the trial proxy's tollgate state and is formatted into the
		// TrialUI00000015 text.
		int count = heroTrialProxy.trialTollgate.freeReliveUsedCount;
		resetNum.text = Game.GetLanguageByKeyValue( "TrialUI00000015",count );
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void MSGConfirm( GameObject go )
	{
		// The dialog is hidden before the check, so it closes whether or not the request is sent.
		this.gameObject.SetActive( false );
		// int.Parse throws if entry 55 does not hold an integer string.
		if( ErrorCodeWnd.PlayerInfoCheck( PlayerProxy.RoleAttrType.RA_DIAMOND, int.Parse( ((DBStore)DBStore.instance).getRoleBase(55).Value ), false ) )
			HeroTrialProxy.SendTrialsRest();
	}

	private void MSGCancel( GameObject go )
	{
		this.gameObject.SetActive( false );
	}
}
