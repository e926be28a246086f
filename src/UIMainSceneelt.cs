/*
 * Every 10 seconds, starting at once, plays SpeIdle on mAnimation with Idle queued after it, and
 * switches obj off and on again, which re-runs its components' OnDisable and OnEnable. Nothing
 * happens while either reference is unset.
 */
using UnityEngine;

using SanGuo.DB;
using CALNEREN.Patterns;

public class UIMainSceneelt : MonoBehaviour
{

    public Animation mAnimation;
    public GameObject obj;

    // Use this for initialization
    void Start()
    {
            InvokeRepeating("fiveSecondRun", 0, 10);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void fiveSecondRun()
    {
        if(mAnimation == null || obj == null)
        {
            return;
        }
        mAnimation.Play("SpeIdle");
        mAnimation.PlayQueued("Idle");
        mAnimation.clip = mAnimation.GetClip("Idle");

        obj.SetActive(false);
        obj.SetActive(true);
    }
    
}
