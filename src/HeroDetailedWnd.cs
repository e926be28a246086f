/*
 * Window showing hero details: on open it resolves the id in the open data to a recruited hero, or
 * failing that to a record from GetDRectuitHeroID, and passes whichever it finds to
 * UI_HeroDetailed.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class HeroDetailedWnd : BaseWnd
{
    
    public static string NAME = "HeroDetailedWnd";
    public UI_HeroDetailed mHeroFragmentData;
    
    public HeroDetailedWnd() : base(HeroDetailedWnd.NAME)
    { }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
       
        mHeroFragmentData = WndRootGameobject.GetComponent<UI_HeroDetailed>();
        if (mHeroFragmentData != null)
        {
            if (transData != null)
            {
                int id = 0;
                // An unparsable id becomes 0 rather than throwing.
                int.TryParse(transData.ToString(), out id);
                HeroProxy hp = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                RecruitHero rc = hp.GetRecruitHero((ulong)id);
                if (rc != null)
                {
                    mHeroFragmentData.InitRecruitHero(rc);
                }
                else
                {
                    DRecruitHero drc = hp.GetDRectuitHeroID(id);
                    if (drc != null)
                    {
                        mHeroFragmentData.InitDRecruitHero(drc);
                    }
                }
                // The window is shown even when neither lookup finds a hero; it is hidden only
                // when there is no open data.
                WndRootGameobject.SetActive(true);
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        
    }
}
