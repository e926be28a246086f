/*
 * Drives a yes/no confirmation window whose texts, options and timeout are read from static
 * VIPProxy fields set before it opens. Start wires button clicks and calls InitData, which lays
 * out the window and, when a timeout is given, starts a countdown that Update shows and that
 * answers no when it runs out. Button clicks and the timeout end in VIPProxy.WhenClickYes or
 * WhenClickNo, passing the hook toggle's state when the hook option is on. InitLight shows one
 * sprite per team challenge member while the countdown runs.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class HRSceneTipConfirmationWndComponent : MonoBehaviour
{
    /// <summary>
    /// Countdown label; also the parent of the member sprites named 0, 1 and 2.
    /// </summary>
    UILabel mLessText;
    /// <summary>
    /// Seconds left; zero means no countdown.
    /// </summary>
    float lesstime = 0;

    private TeamPVEProxy mTeamPVEProxy = null;
    VIPProxy proxy = null;
    /// <summary>
    /// Toggle mark flipped by BtnHook; its active state is the value passed to the yes/no
    /// callbacks.
    /// </summary>
    Transform Hook;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
    {
        mLessText   = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LessText");
        

        BoxCollider[] uiCollider = gameObject.GetComponentsInChildren<BoxCollider>(true);
        if (System.Array.Find(uiCollider, c => c.gameObject.name == "Btn1") == null)
        {
            // Not found under a placeholder of a prefab that is not shipped: Find gives the buttons it held.
            uiCollider = new BoxCollider[] { PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "Btn1"),
                PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "CloseBtn"), PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "BtnHook") };
        }
        foreach (BoxCollider item in uiCollider)
        {
            UIEventListener uiDelegate = UIEventListener.Get(item.gameObject);
            uiDelegate.onClick = DealClickUIButton;
        }

        InitData();
        // The buttons InitData lays out answer like every collider above (a blank window only
        // makes them as InitData asks for them).
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").gameObject).onClick = DealClickUIButton;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject).onClick = DealClickUIButton;

	}
	
	// Update is called once per frame
	void Update ()
    {
        // The label shows the whole seconds left, truncated: 2.7 seconds reads as 2.
        if (lesstime > 0)
        {
            mLessText.text = Game.GetLanguageByKey("TeamChallenge00031", (int)lesstime);
            lesstime -= Time.deltaTime;
			// Running out closes the window and then calls WhenClickNo() with no hook argument.
			if (lesstime <= 0) 
			{
				Game.GetAudioManager().PlayUIAudio(700007);
				Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME);
				proxy.WhenClickNo();
			}
        }
	}
    /// <summary>
    /// Shows sprite i under the label for each of up to three members and hides the rest; a shown
    /// sprite is enabled only while that member's MemberReader flag is true. Does nothing without a
    /// running countdown.
    /// </summary>
    public void InitLight()
    {
        if (lesstime > 0)
        {
			for (int i = 0; i <3; i++)
			{
				if(i >= mTeamPVEProxy.TeamChallenge.MemberReader().Count)
				{
					PublicFunction.GetComponentByLocalPath<UISprite>(mLessText.gameObject, i.ToString()).gameObject.SetActive(false);	
				}
				else
				{
					PublicFunction.GetComponentByLocalPath<UISprite>(mLessText.gameObject, i.ToString()).gameObject.SetActive(true);
				}
				
			}
            for (int i = 0; i < mTeamPVEProxy.TeamChallenge.MemberReader().Count; i++)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mLessText.gameObject, i.ToString()).enabled = mTeamPVEProxy.TeamChallenge.MemberReader()[i];
			}
        }
    }

	/// <summary>
	/// Inits the data.
	/// </summary>
	public void InitData()
    {
        mTeamPVEProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // Hook background and countdown label start hidden and are shown below only when their
        // options are set.
        Transform HookBg = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Hook");
        Hook = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Hook/Hook");
        HookBg.gameObject.SetActive(false);
        mLessText.gameObject.SetActive(false);

        //get TIP
        UILabel TIPText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Tip");
        //get Text
        UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Text");
        //btnText
        UILabel btn1Text = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Btn1/Text");
        btn1Text.text = VIPProxy.mYesText;
        //closeBtn
        UILabel btn2Text = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "CloseBtn/Text");
        btn2Text.text = VIPProxy.mNoText;

        //dimension
        UISprite dimension = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SpriteBGA");

        // Matching the localized CampUI00000049 text hides the tip line and makes the background
        // 10 units shorter (230 instead of 240).
        if (VIPProxy.mConfirmationtip == Game.GetLanguageByKey("CampUI00000049"))
        {
            dimension.SetDimensions(421, 230);
            TIPText.gameObject.SetActive(false);
        }
        else
        {
            dimension.SetDimensions(421, 240);
            TIPText.text = VIPProxy.mConfirmationtip.ToString();
        }

        // NGUI colour and bold markup wraps the message.
        Text.text = string.Format("[F9F3C9][b]{0}",VIPProxy.mConfirmationtext);

		// Without a close option only Btn1 remains, moved to x = 0 to centre it.
		if(!VIPProxy.BolCallBackClose)
		{
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject.SetActive(false);
			PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").localPosition = new Vector3(0,PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").localPosition.y,PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").localPosition.z);
		}

        if (VIPProxy.mConfirmationLessTime > 0)
        {
            lesstime = (float)VIPProxy.mConfirmationLessTime;
            mLessText.text = Game.GetLanguageByKey("TeamChallenge00031", (int)lesstime);
            mLessText.gameObject.SetActive(true);
            Text.transform.localPosition = new Vector3(0, 30, 0);
            // Clearing the static value means a later window opens without a countdown unless it
            // is set again.
            VIPProxy.mConfirmationLessTime = 0;
            InitLight();

            // Once the local player is ready both buttons are hidden, so only the timeout closes
            // the window.
            if (mTeamPVEProxy.TeamChallenge.MyIsReady())
            {
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject.SetActive(false);
                PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btn1").gameObject.SetActive(false);
            }

        }

        // Runs after the countdown block, so with both options the message sits at y = 24, not 30.
        if (VIPProxy.pIsHook)
        {
            Text.transform.localPosition = new Vector3(0, 24, 0);
            HookBg.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Both answers close the window before calling the proxy.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {

            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME);
            if (VIPProxy.pIsHook)
            {
                proxy.WhenClickNo(Hook.gameObject.activeSelf);
            }
            else
            {
                proxy.WhenClickNo();
            }
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().CloseWnd(PlayerTIPConfirmationWnd.NAME);
            if (VIPProxy.pIsHook)
            {
                proxy.WhenClickYes(Hook.gameObject.activeSelf);
            }
            else
            {
                proxy.WhenClickYes();
            }
        }
        else if (clickBtn.name.Equals("BtnHook"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            if (Hook.gameObject.activeSelf)
            {
                Hook.gameObject.SetActive(false);
            }
            else
            {
                Hook.gameObject.SetActive(true);
            }
        }
    }
}
