/*
 * Opens the shared consumption confirmation popup. On open it finds the TipsConsumWndComponent on
 * the window root and, when data is given, hands it a TipsConsumData. The cast throws if transData
 * is another type.
 */
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

/// <summary>
///  所有有二次确认的消耗弹出框 都用
/// </summary>
public class TipsConsumWnd : BaseWnd
{
    public TipsConsumWndComponent tipsWndComponent;
    public static string NAME = "TipsConsumWnd";

    public TipsConsumWnd()
        : base(NAME)
    {
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        tipsWndComponent = WndRootGameobject.GetComponent<TipsConsumWndComponent>();
        if (transData != null)
        {
            TipsConsumData data = (TipsConsumData)transData;
            tipsWndComponent.Init(data);
        }
    }

    public class TipsConsumData
    {
        public string test;
        public bool isShowConsum; //是否显示消耗
        public List<IDCount> consum = new List<IDCount>();//显示消耗 图片需要传这个
        public string name; //提示框汉字
        /// <summary>
        /// Default texts for the confirm and cancel buttons; callers can override them.
        /// </summary>
        public string yesName = "TrialUI00000006";
        public string noName = "TrialUI00000007";
        public TipsConsumType type;
        public bool two = true;
        public int value1;
    }

    public enum TipsConsumType
    {
        Main,
        HeroStar,
        Item,
    }
}
