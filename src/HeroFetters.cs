using CALNEREN.Patterns;

/// <summary>
/// A bond of a main hero with its supporting heroes (the bond row's HeroStar list). The bond is
/// open once every supporting hero is recruited; its star is then the lowest star among them, at
/// most the bond's highest star row, and 0 while it is closed. HeroFettersDB is the bond row at
/// that star (star 1 while closed).
/// </summary>
public class HeroFetters
{
    private int fettersID;
    private int fettersStar;
    private SanGuo.DB.HeroFetters heroFettersDB;

    /// <summary>
    /// A bond worked out from the recruited heroes.
    /// </summary>
    public HeroFetters(int fettersID, int uid)
    {
        this.fettersID = fettersID;
        HeroStarUpgrade();
    }

    /// <summary>
    /// A bond at the star the server reports.
    /// </summary>
    public HeroFetters(int fettersID, int star, int uid, int level)
    {
        this.fettersID = fettersID;
        SetStar(star);
    }

    public int FettersID
    {
        get { return fettersID; }
    }

    public int FettersStar
    {
        get { return fettersStar; }
    }

    public bool OpenFetter
    {
        get { return fettersStar > 0; }
    }

    public SanGuo.DB.HeroFetters HeroFettersDB
    {
        get { return heroFettersDB; }
    }

    /// <summary>
    /// Works the star out again after a supporting hero was recruited or rose a star.
    /// </summary>
    public void HeroStarUpgrade()
    {
        SanGuo.DB.HeroFetters first = SanGuo.DB.DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fettersID, 1);
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        int star = 0;
        if (first != null && heroProxy != null)
        {
            for (int i = 0; i < first.HeroStar.Count; i++)
            {
                RecruitHero hero = heroProxy.GetRecruitHero((ulong)first.HeroStar[i]);
                if (hero == null)
                {
                    star = 0;
                    break;
                }
                star = i == 0 ? hero.Star : System.Math.Min(star, hero.Star);
            }
        }
        SetStar(star);
    }

    private void SetStar(int star)
    {
        while (star > 1 && SanGuo.DB.DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fettersID, star) == null)
        {
            star--;
        }
        fettersStar = star;
        heroFettersDB = SanGuo.DB.DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(fettersID, star > 0 ? star : 1);
    }
}
