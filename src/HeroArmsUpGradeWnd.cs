/*
 * Window wrapper whose opening only finds the UI_HeroArmsUpgradeWnd component and calls its Init;
 * the open data is not read.
 */
using UnityEngine;

public class HeroArmsUpGradeWnd : BaseWnd
{
    public UI_HeroArmsUpgradeWnd armsUpgradeWnd;
    public static string NAME = "HeroArmsUpGradeWnd";
    public HeroArmsUpGradeWnd() : base(HeroArmsUpGradeWnd.NAME)
    {}

    protected override void OnOpen(object transData)
    {
        armsUpgradeWnd = WndRootGameobject.GetComponent<UI_HeroArmsUpgradeWnd>();
        if(armsUpgradeWnd!=null)
        {
           armsUpgradeWnd.Init();
        }
    }
}
