using UnityEngine;
using SanGuo.DB;

/// <summary>
/// A hero cell of the trial, camp and invade formations: hp and anger bars, the dead mark with
/// its text, the name, the model clone, and which hero (tid, uid, owner, kind) sits at which
/// slot (pos, 0 when not placed).
/// </summary>
public class TrialHeroItem : MonoBehaviour
{
    public UISlider hp;
    public UISlider anger;
    public UISprite die;
    public UILabel dieLabel;
    public UILabel name;
    public GameObject clone;

    public int tid;

    [HideInInspector]
    public ulong uid;

    [HideInInspector]
    public EmbattleProxy.HeroType heroType;

    [HideInInspector]
    public ulong playerID;

    public int pos;

    /// <summary>
    /// Fills the anger bar: the anger over the anger the hero's skill needs (the Anger of its
    /// hero row), at most full; empty when the hero has no row.
    /// </summary>
    public void AngerValue(float value, int heroID)
    {
        Hero hero = DBStore.instance.getHero(heroID);
        if (hero != null && hero.Anger > 0)
        {
            anger.value = Mathf.Clamp01(value / hero.Anger);
        }
        else
        {
            anger.value = 0f;
        }
    }

    /// <summary>
    /// Shows or hides the dead text; key is its language key.
    /// </summary>
    public void ShowDieLabel(bool show, string key)
    {
        dieLabel.gameObject.SetActive(show);
        if (show)
        {
            dieLabel.text = Game.GetLanguageByKey(key);
        }
    }
}
