using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

/// <summary>
/// Popup for a newly got or starred hero: the fetters (bonds) the hero takes part in, as main or
/// as a supporting star, each with its name and first effect.
/// </summary>
public class ActivateHeroFetterWndComponent : MonoBehaviour
{
    public UILabel fetterLabel;

    public void Init(int heroTid)
    {
        gameObject.SetActive(true);
        List<string> fetters = new List<string>();
        foreach (SanGuo.DB.HeroFetters fetter in DBStore.instance.HeroFettersDic().Values)
        {
            if (fetter.FettersStar == 1 && (fetter.HeroMain.Contains(heroTid) || fetter.HeroStar.Contains(heroTid)))
            {
                string effect = fetter.EffectDes.Count > 0 && fetter.Effect.Count > 0 ? Game.GetLanguageByKey(fetter.EffectDes[0], fetter.Effect[0]) : string.Empty;
                fetters.Add(string.Format("{0} {1}", Game.GetLanguageByKey(fetter.FettersNam), effect));
            }
        }
        fetterLabel.text = string.Join("\n", fetters.ToArray());
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
