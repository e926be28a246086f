/*
 * Animates one enemy wave's units along a route on the invasion map and shows the wave number and
 * remaining march time. InitData sets the duration of each position tween to the wave's travel
 * time and jumps it to the fraction already travelled. It also enables as many numbered units as
 * the wave table lists and offsets each later unit by its departure spacing. Setlifetime then
 * starts a once-per-second countdown, and Update turns each sprite toward its paired object every
 * frame. Without a time manager, moniTime stands in for server time and advances with the
 * countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIMoveCars : MonoBehaviour
{
    public enum EnumFly
    {
         Up=0,
         Down=180,
         Left=90,
         Right=-90,
         LeftUp=45,
         LeftDown=135,
         RightUp=-45,
         RightDown=-135,
    }

    public UISprite mCase;

    /// <summary>
    /// Paired by index: Update reads obj2[i] for each obj1[i] and turns the sprite on obj1[i] to
    /// face from obj1[i] toward obj2[i].
    /// </summary>
    public List<GameObject> obj1;
    public List<GameObject> obj2;

    public double lifetime = 0;

    UILabel mTime;
    UILabel mName;

    EnumFly mEnumFly = EnumFly.Down;

    public InvadeProxy.InvadeData.BattleLine Route;

    public InvadeProxy.InvadeData.MapEnemyData mMapEnemyData;

    /// <summary>
    /// Fallback clock in seconds, reset by InitData and advanced on each countdown tick; it is used
    /// only when Game.GetTimeManager() returns null.
    /// </summary>
    int moniTime;

    double CurrentTime()
    {
        return Game.GetTimeManager() == null ? moniTime : Game.GetTimeManager().serverTime;
    }

    public UIAtlas UIAtlas1;
    public UIAtlas UIAtlas2;

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="route">线路</param>
    /// <param name="data">一波怪数据</param>
    public void InitData(InvadeProxy.InvadeData.BattleLine route, InvadeProxy.InvadeData.MapEnemyData data,bool bol=false)
    {
        moniTime = 0;
        Route = route;
        mMapEnemyData = data;

        // true includes inactive children. Example: born at 100, dying at 400 and now at 250 gives
        // a duration of 300 and a factor of 0.5, so each tween resumes halfway.
        TweenPosition[] mTweenPosition = gameObject.GetComponentsInChildren<TweenPosition>(true);
        foreach (TweenPosition item in mTweenPosition)
        {
            item.duration = GetAllRunWay(mMapEnemyData);
            item.tweenFactor = GetHaveRunWay(mMapEnemyData);
            item.PlayForward();
        }

        if (SanGuo.DB.DBStore.instance.BarbarianDic().ContainsKey(mMapEnemyData.GetWaveidx))
        {
            float flo = SanGuo.DB.DBStore.instance.BarbarianDic()[mMapEnemyData.GetWaveidx].Pace;

            // Children named 0 to 9 are the wave's units, and the first Amount of them are shown;
            // Amount 3 shows 0, 1 and 2 and hides the rest.
            for (int j = 0; j < 10; j++)
            {
                Transform mTransform = transform;
                for (int i = 0; i < mTransform.childCount; i++)
                {
                    if (mTransform.GetChild(i).name == j.ToString())
                    {
                        mTransform.GetChild(i).gameObject.SetActive(j <= SanGuo.DB.DBStore.instance.BarbarianDic()[mMapEnemyData.GetWaveidx].Amount - 1);
                        SetAtlas(SanGuo.DB.DBStore.instance.BarbarianDic()[mMapEnemyData.GetWaveidx].Model);

                        // Unit j leaves j times Pace seconds after the wave's birth, and a unit
                        // that has not left keeps the tweens set above. Example: Pace 2, born 100,
                        // now 103 gives unit 0 3 s, unit 1 1 s, and unit 2 -1 s, so unit 2 is
                        // skipped.
                        if (CurrentTime() - mMapEnemyData.GetBronTime - j * flo < 0)
                        {
                            continue;
                        }

                        TweenPosition busf = PublicFunction.GetComponentByLocalPath<TweenPosition>(mTransform.GetChild(i).gameObject, "busf");
                        TweenPosition buss = PublicFunction.GetComponentByLocalPath<TweenPosition>(mTransform.GetChild(i).gameObject, "buss");

                        SetTweenPosition(busf, j * flo);
                        SetTweenPosition(buss, j * flo);

                        // The first child under busf and under buss carries its own tween and gets
                        // the same offset.
                        SetTweenPosition(PublicFunction.GetComponentByLocalPath<Transform>(mTransform.GetChild(i).gameObject, "busf").GetChild(0).GetComponent<TweenPosition>(),j * flo);

                        SetTweenPosition(PublicFunction.GetComponentByLocalPath<Transform>(mTransform.GetChild(i).gameObject, "buss").GetChild(0).GetComponent<TweenPosition>(), j * flo);
                    }
                }
            }
        }

        mName = PublicFunction.GetComponentByLocalPath<UILabel>(obj1[0].transform.parent.gameObject, "Num");
        mName.text = string.Format("[b]{0}",mMapEnemyData.GetWaveidx);

        // mdata is stored by GetHaveRunWay, which the tween setup above calls, so this line has to
        // run after it.
        Setlifetime(mdata.GetDieTime - CurrentTime());
    }

    void SetAtlas(string typename)
    {
        int model;
        // A model string that does not parse leaves model at 0 and ends in the warning branch;
        // only obj1[0]'s sprite gets the atlas.
        int.TryParse(typename, out model);
        if (model == 1)
        {
            obj1[0].GetComponent<UISprite>().atlas = UIAtlas1;
        }
        else if (model == 2)
        {
            obj1[0].GetComponent<UISprite>().atlas = UIAtlas2;
        }
        else
        {
            Debug.LogWarning("Barbarian异常 Model = " + typename);
        }
    }

    void SetTweenPosition(TweenPosition tween,float flo)
    {
        // The delay is lowered by the unit's offset. The tween then restarts and jumps to the
        // unit's own travelled fraction, which subtracts the same offset from the elapsed time.
        if (flo > 0)
        {
            tween.delay -= flo;
        }
        tween.ResetToBeginning();
        tween.tweenFactor = GetHaveRunWay(mMapEnemyData, flo);
        tween.PlayForward();
    }

    public void InitData()
    {
        // Rebuilds from the stored route and data, which also resets moniTime to 0.
        InitData(Route, mMapEnemyData);
    }

    float hasgoTime;
    InvadeProxy.InvadeData.MapEnemyData mdata;
    /// <summary>
    /// 获取已经跑过的百分比
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    float GetHaveRunWay(InvadeProxy.InvadeData.MapEnemyData data,float flo=0)
    {
        // Stores data into mdata as a side effect; Setlifetime and OneDoInitTime read it
        // afterwards. Both branches compute (now - born - offset) / (die - born), with moniTime as
        // now when there is no time manager.
        mdata = data;
        if (Game.GetTimeManager() == null)
        {
            return (moniTime - data.GetBronTime - flo+ hasgoTime) / (data.GetDieTime - data.GetBronTime);
        }
        else
        {
            mdata = data;
            double flo1 = (Game.GetTimeManager().serverTime - data.GetBronTime - flo + hasgoTime) / (data.GetDieTime - data.GetBronTime);
            return (float)flo1;
        }
    }

    /// <summary>
    /// 获取总共时间
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    float GetAllRunWay(InvadeProxy.InvadeData.MapEnemyData data)
    {
        return data.GetDieTime - data.GetBronTime;
    }

    /// <summary>
    /// 设置行军时间
    /// </summary>
    /// <param name="flo"></param>
    void Setlifetime(double flo)
    {
        // Negative remaining time is clamped to 0. CancelInvoke drops any earlier countdown so
        // only one runs, and InvokeRepeating calls OneDoInitTime at once and then every second.
        if (obj1[0] != null && obj2[0] != null)
        {
            lifetime = flo;
            if (lifetime <= 0)
            {
                lifetime = 0;
            }
            mTime = PublicFunction.GetComponentByLocalPath<UILabel>(obj1[0].transform.parent.gameObject, "Time");
            CancelInvoke();
            InvokeRepeating("OneDoInitTime", 0, 1);
        }
    }

    void OneDoInitTime()
    {
        // Ticks only while time remains: once lifetime reaches 0 the label keeps its last text and
        // moniTime stops advancing.
        if (mTime != null && lifetime > 0)
        {
            lifetime =mdata.GetDieTime-CurrentTime();
            if (lifetime <= 0)
            {
                lifetime = 0;
            }
            moniTime ++;
            mTime.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToStringRemoveHour((int)lifetime));
        }
    }

    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

        if (obj1.Count > 0 && obj2.Count > 0)
        {
            //方向问题
            for (int i = 0; i < obj1.Count; i++)
            {
                MathFandx(obj1[i].transform.position.x - obj2[i].transform.position.x, obj1[i].transform.position.y - obj2[i].transform.position.y);

                UISprite mUISprite = obj1[i].GetComponent<UISprite>();

                UISpriteAnimation mUISpriteAnimation = obj1[i].GetComponent<UISpriteAnimation>();
                // A missing sprite or animation on any obj1 entry ends the whole pass for this
                // frame, so later entries are not turned either.
                if (mUISprite == null || mUISpriteAnimation == null)
                {
                    return;
                }
                switch (mEnumFly)
                {
                    // Left-facing cases reuse the frame prefix of the matching right-facing case,
                    // flipped horizontally.
                    case EnumFly.Up:
                        mUISprite.flip = UIBasicSprite.Flip.Nothing; mUISpriteAnimation.namePrefix = "1000";
                        break;
                    case EnumFly.Down:
                        mUISprite.flip = UIBasicSprite.Flip.Nothing; mUISpriteAnimation.namePrefix = "5000";
                        break;
                    case EnumFly.Left:
                        mUISprite.flip = UIBasicSprite.Flip.Horizontally; mUISpriteAnimation.namePrefix = "3000";
                        break;
                    case EnumFly.Right:
                        mUISprite.flip = UIBasicSprite.Flip.Nothing; mUISpriteAnimation.namePrefix = "3000";
                        break;
                    case EnumFly.LeftUp:
                        mUISprite.flip = UIBasicSprite.Flip.Horizontally; mUISpriteAnimation.namePrefix = "2000";
                        break;
                    case EnumFly.LeftDown:
                        mUISprite.flip = UIBasicSprite.Flip.Horizontally; mUISpriteAnimation.namePrefix = "4000";
                        break;
                    case EnumFly.RightUp:
                        mUISprite.flip = UIBasicSprite.Flip.Nothing; mUISpriteAnimation.namePrefix = "2000";
                        break;
                    case EnumFly.RightDown:
                        mUISprite.flip = UIBasicSprite.Flip.Nothing; mUISpriteAnimation.namePrefix = "4000";
                        break;
                }
            }
        }
    }

    /// <summary>
    /// x and y are obj1 minus obj2, so the result names the direction from obj1 toward obj2;
    /// positive y gives Down. The direction is vertical when abs(x) is at most half of abs(y),
    /// about 26.6 degrees either side of the axis. It is horizontal when abs(y) is at most half of
    /// abs(x), and diagonal otherwise. The first matching branch wins, so x 1, y 2 gives Down
    /// rather than LeftDown, and x -3, y 4 gives RightDown.
    /// </summary>
    void MathFandx(float x, float y)
    {
        // Both zero, when the two objects coincide, falls back to Down.
        if (MathAbs(x) == 0 && MathAbs(y) == 0)
        {
            if(PublicFunction.ShowLogSign) Debug.Log("无动作");
            mEnumFly = EnumFly.Down;
        }
        else if (x >= 0 && y >= 0 && 2 * MathAbs(x) <= MathAbs(y))
        {
            mEnumFly = EnumFly.Down;
        }
        else if (x <= 0 && y >= 0 && 2 * MathAbs(x) <= MathAbs(y))
        {
            mEnumFly = EnumFly.Down;
        }
        else if (x <= 0 && y <= 0 && 2 * MathAbs(x) <= MathAbs(y))
        {

            mEnumFly = EnumFly.Up;
        }
        else if (x >= 0 && y <= 0 && 2 * MathAbs(x) <= MathAbs(y))
        {
            mEnumFly = EnumFly.Up;
        }
        else if (x <= 0 && y <= 0 && 2 * MathAbs(y) <= MathAbs(x))
        {
            mEnumFly = EnumFly.Right;
        }
        else if (x <= 0 && y >= 0 && 2 * MathAbs(y) <= MathAbs(x))
        {
            mEnumFly = EnumFly.Right;
        }
        else if (x >= 0 && y >= 0 && 2 * MathAbs(y) <= MathAbs(x))
        {
            mEnumFly = EnumFly.Left;
        }
        else if (x >= 0 && y <= 0 && 2 * MathAbs(y) <= MathAbs(x))
        {
            mEnumFly = EnumFly.Left;
        }
        else if (x <= 0 && y >= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.RightDown;
        }
        else if (x >= 0 && y >= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.LeftDown;
        }
        else if (x <= 0 && y <= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.RightUp;
        }
        else if (x >= 0 && y <= 0 && 2 * MathAbs(x) >= MathAbs(y) && 2 * MathAbs(y) >= MathAbs(x))
        {
            mEnumFly = EnumFly.LeftUp;
        }
    }

    float MathAbs(float abs)
    {
       return Math.Abs(abs);
    }
}
