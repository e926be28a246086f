/*
 * Shows this object and replays its position tween from the start, and can spawn a temporary copy
 * of a template object showing a given label text. Clone works through a coroutine, so the copy
 * appears five seconds after the call and is destroyed three seconds after that.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBreakoutFly : MonoBehaviour
{
    public TweenPosition pos;
    public GameObject Cloneobj;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void InitData()
    {
        this.gameObject.SetActive(true);
        // Rewinding the factor to 0 before PlayForward makes every call replay the tween from its
        // start.
        pos.tweenFactor = 0;
        pos.PlayForward();
    }
    public void Clone(string str)
    { 
        StartCoroutine(IEnumeratorClone(str));
    }
    IEnumerator IEnumeratorClone(string str)
    {
        // The copy appears only after this 5-second wait; the template check happens after the
        // wait, not at call time.
        yield return new WaitForSeconds(5);
        if (null != Cloneobj)
        {
            GameObject scloneobj = Instantiate(Cloneobj.gameObject) as GameObject;
            // The parent is set first and the local scale and position are then copied, so the
            // clone sits exactly over the template.
            scloneobj.transform.parent = Cloneobj.transform.parent;
            scloneobj.transform.localScale = Cloneobj.transform.localScale;
            scloneobj.transform.localPosition = Cloneobj.transform.localPosition;
            // The template needs a child at path "Num" with a UILabel.
            PublicFunction.GetComponentByLocalPath<UILabel>(scloneobj.gameObject, "Num").text = str;
            scloneobj.gameObject.SetActive(true);
            // The clone removes itself 3 seconds after it appears.
            Destroy(scloneobj, 3);
        }
    }

    public void OverMove()
    {
        this.gameObject.SetActive(false);
    }
}
