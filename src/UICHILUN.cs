/*
 * Plays a spinning and scrolling effect. InitData adds a looping TweenRotation to each direct
 * child and a one-shot TweenPosition to each background object; every tween lasts sLife seconds
 * and is removed a second later. Setting bol starts the effect once from Update, using the
 * inspector values Floor and Life.
 */
using UnityEngine;

public class UICHILUN : MonoBehaviour
{
    public int Floor;
    public bool bol;
    public float sd;
    public float Life;
    public GameObject[] BGScene;
    public float[] loop;

    public GameObject leftandright;
	// Use this for initialization
	void Start ()
    {
	}

    // Update is called once per frame
    void Update()
    {
        // InitData clears bol, so turning the flag on plays the effect once.
        if (bol)
        {
            InitData(Floor, Life);
        }
	}

     public void InitData(int sFloor,float sLife,EventDelegate callback = null)
    {
        // A copy of leftandright is placed under the same parent as the original and destroyed
        // after sLife*0.97+1 seconds, so sLife 2 gives 2.94 s.
        GameObject _go = (GameObject)Instantiate(leftandright,leftandright.transform.position,Quaternion.identity);
        _go.transform.parent = leftandright.transform.parent;
        _go.transform.localScale = leftandright.transform.localScale;
        _go.SetActive(true);
        Destroy(_go, sLife*0.97f+1);

        // Only key 0, with tangents of 2, reaches the curves unchanged; keys 1 and 2 are replaced
        // below before any curve is built.
        Keyframe[] keysframe = new Keyframe[3];
        keysframe[0] = new Keyframe(0, 0);
        keysframe[0].inTangent = 2;
        keysframe[0].outTangent = 2;
        keysframe[1] = new Keyframe(0.99f, 1.01f);
        keysframe[1].inTangent = 0.089f;
        keysframe[1].outTangent = 0.089f;
        keysframe[2] = new Keyframe(1f, 1);
        keysframe[2].inTangent = 0;
        keysframe[2].outTangent = 0;

        bol = false;
        Transform _partVFX = transform;//得到子线的路径
        for (int i = 0; i < _partVFX.childCount; i++)
        {
            GameObject SignVFX = _partVFX.GetChild(i).gameObject;
            TweenRotation _tp = SignVFX.AddComponent<TweenRotation>();
            
            keysframe[1] = new Keyframe(0.98f, 1);
            keysframe[2] = new Keyframe(1f, 0.98f);
            _tp.animationCurve = new AnimationCurve(keysframe);
           _tp.from = new Vector3(SignVFX.transform.localEulerAngles.x, SignVFX.transform.localEulerAngles.y, SignVFX.transform.localEulerAngles.z);
           // Each child turns 360*sd*sFloor degrees about z per loop, so sd 1 and sFloor 2 give
           // 720 degrees every sLife seconds.
           _tp.to = new Vector3(SignVFX.transform.localEulerAngles.x, SignVFX.transform.localEulerAngles.y, SignVFX.transform.localEulerAngles.z + 360f * sd * sFloor);
           _tp.style = UITweener.Style.Loop;
           _tp.duration = sLife;
           _tp.delay = 0;
           _tp.ignoreTimeScale = false;

            Destroy(_tp,sLife+1);
        }

        for (int i = 0; i < BGScene.Length; i++)
        {

            keysframe[2] = new Keyframe(1f, 0.98f);
            TweenPosition _tp = BGScene[i].AddComponent<TweenPosition>();
            _tp.animationCurve = new AnimationCurve(keysframe);
            _tp.from = new Vector3(_tp.transform.localPosition.x, _tp.transform.localPosition.y, _tp.transform.localPosition.z);
            // With loop[i] of 100 and sFloor of 3, the object moves down 300 + 1.5 = 301.5 units.
            // loop needs at least as many entries as BGScene.
            _tp.to = new Vector3(_tp.transform.localPosition.x, _tp.transform.localPosition.y - loop[i] * sFloor - (sFloor * 0.5f),//注：这里的*0.5f是为了不让整条线消失而留下的空隙
                _tp.transform.localPosition.z);
            _tp.style = UITweener.Style.Once;
            _tp.duration = sLife;
            _tp.delay = 0;
            _tp.ignoreTimeScale = false;
            // The optional callback is attached only to the first background tween, so it fires
            // when that tween finishes.
            if (i == 0)
            {
                if(callback != null)
                    _tp.onFinished.Add(callback);
            }
            Destroy(_tp, sLife + 1);
        }
    }

     /// <summary>
     /// Sets every child's z angle back to 0 and keeps its x and y angles.
     /// </summary>
     public void StopCHILUNSign()
     {
         Transform _partVFX = transform;//得到子线的路径
         for (int i = 0; i < _partVFX.childCount; i++)
         {
             GameObject SignVFX = _partVFX.GetChild(i).gameObject;
             SignVFX.transform.localEulerAngles = new Vector3(SignVFX.transform.localEulerAngles.x, SignVFX.transform.localEulerAngles.y, 0);
         }
     }
}
