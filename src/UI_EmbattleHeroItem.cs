/*
 * A hero entry in the formation list. It carries the hero's ids, owner and slot, and can tween
 * from one position to another and then destroy itself.
 */
using UnityEngine;

public class UI_EmbattleHeroItem : MonoBehaviour 
{
    void Start()
    {
    }

    void Update()
    {

    }

    public void RegisterMove(Vector3 oright, Vector3 pos, float time)
    {
        // Without a TweenPosition component the call does nothing and the item stays.
        if (GetComponent<TweenPosition>() != null)
        {
            TweenPosition temp = GetComponent<TweenPosition>();
            // The tween runs from pos to oright over time seconds.
            temp.to = oright;
            temp.from = pos;
            temp.duration = time;
            temp.PlayForward();
            // The finish callback destroys this GameObject, so the item is gone once the move
            // ends.
            temp.SetOnFinished(DicObj);

        }
    }

    void DicObj()
    {
        Destroy(gameObject);
    }

    public UISprite bg;
    public UILabel name;
    public UISprite moveSp;

    public int tid;

    [HideInInspector]
    public ulong uid;

    [HideInInspector]
    public EmbattleProxy.HeroType heroType;

    [HideInInspector]
    public ulong playerID;

    public int pos;
}
