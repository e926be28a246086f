/*
 * Base mediator for UI windows: it tracks a closed, opening or open status, registers itself with
 * the Facade while in use, and asks the UI manager to load the window's object, receiving the root
 * through a callback. Opening runs OpenWnd, status OPENING, registration, AddUI, then OnResLoaded
 * sets status OPEN, which calls OnOpen and replays queued notifications. Closing runs
 * OnBeforeClose, deletes the background and root, lowers the shared layer mark, then status CLOSE
 * calls OnClose, which unregisters the mediator. The static layer mark is shared by every window
 * to stack those requesting MaxLayer above the rest.
 */
using UnityEngine;

using System.Collections.Generic;

using Object = UnityEngine.Object;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class BaseWnd : Mediator
{
    public enum eWndStatus
    {
        WS_CLOSE = 0,
        WS_OPENING = 1,
        WS_OPEN = 2,
    }
    public GameObject WndRootGameobject;

    public GameObject BackgroundGameobject;

    public bool modal = false;
    public bool forceCenter = false;

    public EUILayer curLayer;
    public bool showScaleIn = false;

    /// <summary>
    /// Lookup by window name; GetWndByName returns null for names with no entry.
    /// </summary>
    public static Dictionary<string/*WndName*/, BaseWnd> DicWnd = new Dictionary<string/*WndName*/,BaseWnd>();

    /// <summary>
    /// Last layer handed to a MaxLayer window, shared across all windows.
    /// </summary>
    public static EUILayer sWndHighLayer = EUILayer.UILayer1;

    public static BaseWnd GetWndByName(string strName)
    {
        if (DicWnd.ContainsKey(strName))
            return DicWnd[strName];
        return null;
    }

    protected BaseWnd.eWndStatus mWndStatus = eWndStatus.WS_CLOSE;

    private string strBackgroundPath;

    private bool WndActiveState = false;

    public string mStrWndName;

    /// <summary>
    /// Cleared on every open and handled once, in order, right after the window reaches the open
    /// status.
    /// </summary>
    public List<INotification> notDealNotifications = new List<INotification>();
    protected bool mNeedAudio = false;

	public BaseWnd()
	:base()
	{
	}
	
	public BaseWnd(string name)
	:base(name)
	{
	}
    public void SetMediatorName(string name)
    {
        m_mediatorName = name;
    }

    public virtual void Init(string wndName)
    {
        mStrWndName = wndName;
        mNeedAudio = false;
    }
    

    public virtual void OpenWnd(object transData)
    {

        // Refuses to open while the window registered under this name is already open or still
        // loading.
        if (DicWnd.ContainsKey(mStrWndName))
        {
            if (DicWnd[mStrWndName].IsOpen() || DicWnd[mStrWndName].IsOpening())
            {
                Debug.LogWarning("Can't Open window more than once! " + mStrWndName);
                return;
            }
        }

        // For example, if sWndHighLayer is 5 but the highest layer in use is 3, the mark drops to
        // 3 and this window gets 4.
        if (curLayer == EUILayer.MaxLayer)
        {
            int maxLayer = Game.GetUIManager().GetMaxUILayerExceptTop();
            if (maxLayer < (int)BaseWnd.sWndHighLayer)
            {
                BaseWnd.sWndHighLayer = (EUILayer)maxLayer;
            }

            BaseWnd.sWndHighLayer = BaseWnd.sWndHighLayer + 1;
            curLayer = BaseWnd.sWndHighLayer;
        }

        SetWndStatus(eWndStatus.WS_OPENING);

        notDealNotifications.Clear();
        try
        {
           // Registration errors are only logged, so loading the window still goes ahead.
           if (!string.IsNullOrEmpty(this.MediatorName) && this.Facade != null)
                Facade.RegisterMediator(this);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }

        // OnResLoaded runs when the object has loaded and receives transData unchanged.
        Game.GetUIManager().AddUI(OnResLoaded, mStrWndName, showScaleIn, modal, transData, curLayer);
    }

    public virtual void CloseWnd()
    {  
        CloseCallBack();
    }
    
    public virtual void CloseWndOnlyForDelay()
    {
        
    }

    public void CloseCallBack()
    {
        OnBeforeClose();

        if (BackgroundGameobject != null)
        {
            Game.GetUIManager().DeleteUI(BackgroundGameobject);
            BackgroundGameobject = null;
            Game.GetScenesManager().ResetCullingMask();
        }

        // Status changes to CLOSE, and OnClose runs, only if the root had been loaded.
        if (WndRootGameobject != null)
        {
            
            Game.GetUIManager().DeleteUI(WndRootGameobject);
            WndRootGameobject = null;

            // Pulls the layer mark back to the highest layer still in use, so later MaxLayer
            // windows reuse freed layers.
            int maxLayer = Game.GetUIManager().GetMaxUILayerExceptTop();
            if (maxLayer < (int)BaseWnd.sWndHighLayer)
            {
                BaseWnd.sWndHighLayer = (EUILayer)maxLayer;
            }

            SetWndStatus(eWndStatus.WS_CLOSE);
        }
    }

    public virtual void SwitchWnd()
    {
        if (IsOpen())
        {
            CloseWnd();
        }
        else if (IsClose())
        {
            OpenWnd(null);
        }
    }

    /// <summary>
    /// Status is stored before the hooks run, so IsOpen is already true inside OnOpen and
    /// OnAfterOpenWnd.
    /// </summary>
    public virtual void SetWndStatus(BaseWnd.eWndStatus e, object transData = null)
    {
        mWndStatus = e;
        switch (e)
        {
            case eWndStatus.WS_CLOSE:
                OnClose();
                break;
            case eWndStatus.WS_OPENING:
                OnOpening();
                break;
            case eWndStatus.WS_OPEN:
                OnOpen(transData);
                OnAfterOpenWnd();
                break;
        }
    }

    public virtual BaseWnd.eWndStatus GetWndStatus()
    {
        return mWndStatus;
    }
    
    public virtual EUILayer GetWndLayer()
    {
        return curLayer;
    }

    public virtual bool IsOpening()
    {
        return (mWndStatus == eWndStatus.WS_OPENING);
    }
    

    public virtual bool IsOpen()
    {
        return (mWndStatus == eWndStatus.WS_OPEN);
    }
    public virtual bool IsClose()
    {
        return (mWndStatus == eWndStatus.WS_CLOSE);
    }
    
    


    public virtual void Update()
    {
    }
    
    public virtual void FixedUpdate()
    {
    }

    public virtual void SetDontDestroyOnLoad()
    {
        GameObject.DontDestroyOnLoad(WndRootGameobject);
    }

    /// <summary>
    /// WndActiveState caches the last requested state so repeated calls do nothing; OnEnable fires
    /// only on a change to active.
    /// </summary>
    public virtual void SetActive(bool bActive)
    {
        if (WndRootGameobject != null && WndActiveState != bActive)
        {
            WndActiveState = bActive;
            WndRootGameobject.SetActive(bActive);
            if (bActive)
            {
                OnEnable();
            }
        }
    }

    public virtual void OnEnable()
    { }

    public virtual bool IsActive()
    {
       return WndRootGameobject.activeSelf;
    }

    protected virtual void OnOpening()
    { }

    protected virtual void OnOpen(object transData)
    { }

    public virtual void OnRefresh()
    { }

    /// <summary>
    /// Subclasses that override this must call base, or the mediator stays registered after
    /// closing.
    /// </summary>
    protected virtual void OnClose()
    {
        try
        {
            if (this.Facade.HasMediator(MediatorName))
                this.Facade.RemoveMediator(MediatorName);
        }
        catch (System.Exception e)
        {
            Debug.Log(e.Message);
        }
    }

    protected virtual void OnBeforeClose()
    { }

    private void OnBackgroundLoaded(GameObject go)
    {
        BackgroundGameobject = go;
        BackgroundGameobject.GetComponentInChildren<UISprite>().atlas.spriteMaterial.mainTexture.filterMode = FilterMode.Point;
        Game.GetScenesManager().SetCullingMask();
    }

    private void OnResLoaded(GameObject go, object transData)
    {
        WndRootGameobject = go;

        // Seeds the cached active state from the loaded object so the first SetActive comparison
        // is correct.
        WndActiveState = WndRootGameobject.activeSelf;
        WndRootGameobject.name += "_SanguoWnd";
        SetWndStatus(eWndStatus.WS_OPEN, transData);

    }

    public bool IsTopWnd()
    {
        // A window on the layer mark or one below it counts as top: with the mark at 4, layers 3
        // and 4 qualify.
        return (int)curLayer >= (int)sWndHighLayer - 1;
    }


    public void OnAfterOpenWnd()
    {
        if (IsOpen())
        {
            foreach (var item in notDealNotifications) HandleNotification(item);
            notDealNotifications.Clear();
        }
    }
}
