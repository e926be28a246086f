/*
 * Window wrapper that, on open, finds its UI_HeroArmsSkillSelWnd component and passes it the arms
 * id parsed from the open data.
 */
using UnityEngine;

public class HeroArmsSkillSelWnd : BaseWnd
{
    public UI_HeroArmsSkillSelWnd armsskillWnd;
    public static string NAME = "HeroArmsSkillSelWnd";
    public HeroArmsSkillSelWnd() : base(HeroArmsSkillSelWnd.NAME)
    {}

    protected override void OnOpen(object transData)
    {
        armsskillWnd = WndRootGameobject.GetComponent<UI_HeroArmsSkillSelWnd>();
        if(armsskillWnd!=null && transData!=null)
        {
            // transData must be integer text, because int.Parse throws on anything else.
            int armsId = int.Parse(transData.ToString());
            armsskillWnd.InitHeroArmsSkill(armsId);
        }
    }
}
