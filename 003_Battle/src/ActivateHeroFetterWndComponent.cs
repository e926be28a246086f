using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

/// <summary>
/// Popup for a newly got hero: the fetters in which the hero is a main member.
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
            if (fetter.HeroMain.Contains(heroTid) && fetter.EffectDes.Count > 0)
            {
                fetters.Add(Game.GetLanguageByKey(fetter.EffectDes[0]));
            }
        }
        fetterLabel.text = string.Join("\n", fetters.ToArray());
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
