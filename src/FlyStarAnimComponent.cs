using System.Collections;
using UnityEngine;

/// <summary>
/// The row of stars of a hero just got: its children are the stars, and Show flies the first
/// ones in, one after the other, each shrinking from large to its size.
/// </summary>
public class FlyStarAnimComponent : MonoBehaviour
{
    private const float STAR_INTERVAL = 0.15f;
    private const float FLY_TIME = 0.2f;
    private const float START_SCALE = 3f;

    public void Show(int star)
    {
        StopAllCoroutines();
        StartCoroutine(FlyStars(star));
    }

    private IEnumerator FlyStars(int star)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < star && i < transform.childCount; i++)
        {
            GameObject starObj = transform.GetChild(i).gameObject;
            starObj.SetActive(true);
            starObj.transform.localScale = Vector3.one * START_SCALE;
            TweenScale.Begin(starObj, FLY_TIME, Vector3.one);
            yield return new WaitForSeconds(STAR_INTERVAL);
        }
    }
}
