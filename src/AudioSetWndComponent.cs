/*
 * Drives the settings panel of the player info window: local audio and display toggles, server
 * push toggles and a language picker. Start hides the settings group on Android, builds the
 * language names from DBStore and sizes the layout to match. ShowToggle is called from outside; it
 * fills the toggles and hands this component to each of them. Choosing a language opens a
 * confirmation, and onClickSure saves the choice to PlayerPrefs, reloads the language table and
 * asks NGUI labels to re-localize. OnClose hides the panel and sends changeList to the server when
 * it holds entries.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using System;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Linq;
public class AudioSetWndComponent : MonoBehaviour {

    public GameObject toglist;
    public GameObject musicTog;
    public GameObject effTog;
    public GameObject battleeffTog;
    public GameObject maskPlayer;//开启对玩家的遮罩
    public GameObject weather;
    public PUIWrapContent wrap;
    public UILabel curLanguage;
    public UIPanel scrollViewPanel;
    public GameObject LanguageSelectedObj;
    public UISprite bg;
    public GameObject curSpriteObj;
    public GameObject bgObj;
    [HideInInspector]
    public List<NGTCodeBackItem> changeList=new List<NGTCodeBackItem>();
    List<NGTCodeBackItem> initList=new List<NGTCodeBackItem>();
    /// <summary>
    /// Rebuilt by each ShowToggle call with the push entries whose tid is one of the four
    /// voice-chat ids.
    /// </summary>
    public List<NGTCodeBackItem> yyChatList = new List<NGTCodeBackItem>();
    AudioSetWndComponent comp;
    /// <summary>
    /// These starting names are replaced in Start by the enum names from DBStore's language list,
    /// so an index here matches that list.
    /// </summary>
    List<string> languageList = new List<string>{"China","Japan","English","Fault","Win"};
    int selectid;
    PlayerBaseInfo playerBaseInfo;
	// Use this for initialization
	void Start () {
        
	// On Android the whole "setting" group of push toggles is hidden; on every other platform it
	// is shown.
	if(Application.platform==RuntimePlatform.Android)
            toglist.transform.FindChild("setting").gameObject.SetActive(false);
        else
            toglist.transform.FindChild("setting").gameObject.SetActive(true);
        
        

        // With more than one language, the current-language sprite becomes a white, clickable
        // button that opens the list. With a single language its collider is off and it is tinted
        // black, so it takes no clicks.
        if (DBStore.instance.languages.Count > 1)
        {
            curSpriteObj.GetComponent<BoxCollider>().enabled = true;
            curSpriteObj.GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
            wrap.gameObject.SetActive(true);
            scrollViewPanel.gameObject.SetActive(false);
            bg.gameObject.SetActive(false);
            UIEventListener.Get(curSpriteObj).onClick += OnclickCurLanguageBtn;
            UIEventListener.Get(bgObj).onClick += OnclickCloseCurBtn;
        }
        else
        {
            
            curSpriteObj.GetComponent<BoxCollider>().enabled = false;
            curSpriteObj.GetComponent<UISprite>().color = new Color32(0, 0, 0, 255);
        }

        

        languageList.Clear();
        int index = 0;
        // Finds the position of the saved language in DBStore's list; if none matches, index stays
        // 0 and the first language is shown.
        int temp = DBStore.instance.GetCurLanguage();
        for (int i = 0; i < DBStore.instance.languages.Count; i++)
        {
            // The "G" format gives the enum member's name, and onClickSure later compares against
            // that name to find the value to save.
            languageList.Add(DBStore.instance.languages[i].ToString("G"));
            if (temp == (int)DBStore.instance.languages[i]) index = i;
        }
        // The language row takes space at the top, so the toggle list moves down 34 units and its
        // clip height drops from 310 to 267. With one language the row is hidden and the list gets
        // the full 310.
        if (languageList.Count > 1)
        {
            toglist.transform.localPosition = new Vector3(0, -34, 0);
            toglist.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 711, 267);
            LanguageSelectedObj.SetActive(true);
            if (languageList[index] == "Chinese")
            {
                curLanguage.text = Game.GetLanguageByKey("LanguageCN");
            }
            else
            {
                // The "[b]" prefix is NGUI markup that renders the name in bold.
                curLanguage.text = "[b]" + languageList[index];
            }
        }
        else
        {
            toglist.transform.localPosition = new Vector3(0, 0, 0);
            toglist.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, 711, 310);
            LanguageSelectedObj.SetActive(false);
        }
        
	}

    /// <summary>
    /// Clicking the backdrop closes the open language list without changing the selection.
    /// </summary>
    private void OnclickCloseCurBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        scrollViewPanel.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
    }

    private void OnclickCurLanguageBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The current-language button works as a toggle: a second click closes the list it opened.
        if (scrollViewPanel.gameObject.activeSelf)
        {
            scrollViewPanel.gameObject.SetActive(false);
            bg.gameObject.SetActive(false);
        }
        else
        {
            scrollViewPanel.gameObject.SetActive(true);
            // The backdrop is shown only with more than three languages; with five names it
            // appears, with three it does not.
            if (languageList.Count > 3)
            {
                bg.gameObject.SetActive(true);
            }
            // The wrap content is rebuilt on every open, with one item per language, and InitItem
            // fills each item.
            PublicFunction.SetPUIWrapContent(wrap, false, languageList.Count, 4, null, InitItem);
        }
    }

    private void InitItem(GameObject item, int index)
    {
        // Runs each time an item is initialized, so the click handler is detached before it is
        // attached and a reused item keeps only one.
        UIEventListener.Get(item).onClick -= OnclickSelectedLanguageBtn;
        UIEventListener.Get(item).onClick += OnclickSelectedLanguageBtn;
        item.GetComponent<LanguageSelectedComponent>().ShowItemDetails(languageList[index], index);
    }

    /// <summary>
    /// Opens a confirmation before switching; nothing changes until the player accepts and
    /// onClickSure runs.
    /// </summary>
    private void OnclickSelectedLanguageBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LanguageSet1"), onClickSure);
        // The index is the one the item was shown with; it is set before the player answers the
        // confirmation.
        selectid = obj.GetComponent<LanguageSelectedComponent>().curIndex;
    }
    /// <summary>
    /// Takes the player's push list. comp is set first because InitMusic passes it to the local
    /// toggles. Only ids 4 to list.Count are looked up: with 10 entries, ids 4 to 10 are tried, and
    /// a child named after a higher id stays unset.
    /// </summary>
    public void ShowToggle(List<NGTCodeBackItem> list)
    {
        comp = gameObject.GetComponent<AudioSetWndComponent>();
        InitMusic();

        changeList.Clear();
        yyChatList.Clear();
        // Id 12 lives under the "others" group and every other id under "setting". An id with no
        // matching child, or a child without a SetToggleComponent, is skipped.
        for (int i = 4; i <= list.Count; i++)
        {
            if (i == 12)
            {
                if (toglist.transform.FindChild(string.Format("others/{0}", i)) != null)
                {
                    SetToggleComponent _Item = toglist.transform.FindChild(string.Format("others/{0}", i)).GetComponent<SetToggleComponent>();
                    if (_Item != null)
                    {
                        foreach (NGTCodeBackItem _remItem in list)
                        {
                            if ((long)_remItem.tid == i)
                            {
                                bool _Active = true;
                                // A count of 0 means the push is off; any other count shows it as
                                // on.
                                if (_remItem.count == 0) _Active = false;
                                _Item.InitItemData(true, _Active, i, comp);
                            }
                        }
                    }
                }
            }
            else
            {
                if (toglist.transform.FindChild(string.Format("setting/{0}", i)) != null)
                {
                    SetToggleComponent _Item = toglist.transform.FindChild(string.Format("setting/{0}", i)).GetComponent<SetToggleComponent>();
                    if (_Item != null)
                    {
                        foreach (NGTCodeBackItem _remItem in list)
                        {
                            if ((long)_remItem.tid == i)
                            {
                                bool _Active = true;
                                if (_remItem.count == 0) _Active = false;
                                _Item.InitItemData(true, _Active, i, comp);
                                if (_remItem.tid == (uint)AudioTogMsgId.YY || _remItem.tid == (uint)AudioTogMsgId.YYMIC || _remItem.tid == (uint)AudioTogMsgId.WORLDYY || _remItem.tid == (uint)AudioTogMsgId.WORLDYYMIC)
                                {
                                    yyChatList.Add(_remItem);
                                }
                            }
                        }
                    }
                }
            }
           
        }
        // Below 12 entries the scroll view is turned off, so the list cannot be dragged.
        if (list.Count < 12)
        {
           toglist.GetComponent<UIScrollView>().enabled = false;
        }
    }

    /// <summary>
    /// These toggles reflect local state rather than the server list: the audio manager's flags,
    /// plus a battle effect toggle that is on only in the Smooth graphic performance mode.
    /// </summary>
    private void InitMusic()
    {
        maskPlayer.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isMaskPlayer, (int)AudioTogMsgId.MaskPlayer, comp);
        weather.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isWeather, (int)AudioTogMsgId.Weather, comp);
        musicTog.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isPlayMusic, (int)AudioTogMsgId.Music, comp);
        effTog.GetComponent<SetToggleComponent>().InitItemData(true, Game.GetAudioManager().isPlayEffectAudio, (int)AudioTogMsgId.Effect, comp);
        bool _Active = false;
        if (GameConfig.Instance.graphicPerformanceMode == GameConfig.GraphicPerformanceMode.Smooth) _Active = true;
        battleeffTog.GetComponent<SetToggleComponent>().InitItemData(true, _Active, (int)AudioTogMsgId.BattleEffect, comp);
    }

    /// <summary>
    /// The panel is hidden first. A request is sent only when changeList holds at least one entry.
    /// </summary>
    public void OnClose()
    {
        gameObject.SetActive(false);
        if (changeList.Count != 0)//如果存在有改变过代码,则一定会发送请求
        {
            PlayerProxy _PlayerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            _PlayerProxy.SengReqEnablePush(changeList);
        }
    }

    /// <summary>
    /// Runs when the player confirms the switch, using the selectid stored when the item was
    /// clicked.
    /// </summary>
    void onClickSure()
    {
        curLanguage.text = languageList[selectid];
        scrollViewPanel.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
        Game.GetAudioManager().PlayUIAudio(1001);
        // Finds the enum value whose name equals the chosen name and stores its integer under
        // DBStoreEx.PrefsLanKey; if no name matches, nothing is saved.
        for (int i = 0; i < DBStore.instance.languages.Count; i++)
        {
            string _name = DBStore.instance.languages[i].ToString("G");
            if (_name != null && _name == languageList[selectid])
            {
                PlayerPrefs.SetInt(DBStoreEx.PrefsLanKey, (int)DBStore.instance.languages[i]);
                break;
            }
        }
        // The table is cleared and reloaded so lookups use the new language. Resetting
        // localizationHasBeenSet and broadcasting OnLocalize makes NGUI components under the UI
        // root reapply their text.
        DBStore.instance.LanguageDic().Clear();
        DBStore.instance.LoadLanguage();
        Localization.localizationHasBeenSet = false;
        UIRoot.Broadcast("OnLocalize");
        // After the reload, the main scene window is refreshed with the player's base info, which
        // is also kept in playerBaseInfo.
        MainSceneWnd _MainSceneWnd = (MainSceneWnd)CALNEREN.Patterns.Facade.Instance.RetrieveMediator(MainSceneWnd.NAME);
        MainSceneWndComponent _MainSceneWndComponent = _MainSceneWnd.WndRootGameobject.gameObject.GetComponent<MainSceneWndComponent>();
        PlayerProxy _PlayerProxy = (PlayerProxy)CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        playerBaseInfo = _PlayerProxy.playerBaseInfo;
        if (_MainSceneWndComponent != null)
        {
            _MainSceneWndComponent.ReFresh(_PlayerProxy.playerBaseInfo);
        }
    }

    void CheckChange()
    {
        if (changeList.Count != 0)
        {
            foreach (NGTCodeBackItem _remItem in changeList)
            {
                for (int i =0; i < initList.Count; i ++)
                {
                    if (initList[i].tid == _remItem.tid &&  initList[i].count ==_remItem.count)
                    { 
                    }
                }
            }
        }
    }
}
