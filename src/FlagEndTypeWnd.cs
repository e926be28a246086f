/*
 * Window that closes AttackEmbattleWnd on open and forwards the text, tips and win flag from a
 * FlagEndData to the root's FlagEndTypeWndComponent.ShowLeagueEnd. FlagEndData is a plain holder
 * that the caller fills through its setters.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class FlagEndTypeWnd : BaseWnd
{
    public FlagEndTypeWndComponent mFlagEndComp;
    public static string NAME = "FlagEndTypeWnd";
    public FlagEndTypeWnd() :base(NAME)
    { }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mFlagEndComp = WndRootGameobject.GetComponent<FlagEndTypeWndComponent>();

        // AttackEmbattleWnd is closed only when both the component and the data are present.
        if (mFlagEndComp != null && transData != null)
        {
            Game.GetUIManager().CloseWnd(AttackEmbattleWnd.NAME, false);
            // transData must be a FlagEndData; any other non-null object makes this cast throw.
            FlagEndData pFlag = (FlagEndData)transData;
            mFlagEndComp.ShowLeagueEnd(pFlag.GetTest, pFlag.GetTips, pFlag.GetWin);
        }
    }

    /// <summary>
    /// Its fields start as empty strings and false, so unset values reach ShowLeagueEnd as those
    /// defaults.
    /// </summary>
    public class FlagEndData
    {
        string test = string.Empty;
        string tips = string.Empty;
        bool win;
        public FlagEndData()
        { }

        public void SetTips(string value)
        {
            tips = value;
        }
        public string GetTips
        {
            get
            {
                return tips;
            }
        }

        public void SetTest(string value)
        {
            test = value;
        }
        public void SetWin(bool value)
        {
            win = value;
        }

        public string GetTest
        {
            get
            {
                return test;
            }
        }
        public bool GetWin
        {
            get
            {
                return win;
            }
        }
    }

}
