using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the player's team along its path on the nation war map and keeps the map camera on the
/// chosen point. paths.controlPath holds the path nodes from the team's node to its destination.
/// </summary>
public class UICampNewBattleMove : MonoBehaviour
{
    public class MovePath
    {
        public Transform[] controlPath = new Transform[0];
    }

    public MovePath paths = new MovePath();
    public GameObject MainCamera;
    public float smoothTimex = 0.2f;
    public Vector3 targetVector3;

    private Transform mCharacter;
    private List<GameObject> mDestroySigns = new List<GameObject>();

    /// <summary>
    /// The team that moves from now on.
    /// </summary>
    public void Changecharacter(Transform character)
    {
        mCharacter = character;
    }

    /// <summary>
    /// Moves the team through the path's nodes in the given number of seconds in all.
    /// </summary>
    public void moveToNext1(int seconds)
    {
        if (mCharacter == null || paths.controlPath.Length == 0)
            return;

        StopAllCoroutines();
        StartCoroutine(Move(seconds > 0 ? (float)seconds / paths.controlPath.Length : 0f));
    }

    private IEnumerator Move(float stepTime)
    {
        Transform[] nodes = paths.controlPath;
        for (int i = 0; i < nodes.Length; i++)
        {
            if (nodes[i] != null)
            {
                TweenPosition.Begin(mCharacter.gameObject, stepTime, nodes[i].localPosition);
                yield return new WaitForSeconds(stepTime);
            }
        }
    }

    /// <summary>
    /// The map's destroyed-point marks; the ones no longer listed are taken down.
    /// </summary>
    public void DestroySign(List<GameObject> signs)
    {
        foreach (GameObject sign in mDestroySigns)
        {
            if (sign != null && !signs.Contains(sign))
            {
                sign.SetActive(false);
            }
        }
        mDestroySigns = new List<GameObject>(signs);
        foreach (GameObject sign in mDestroySigns)
        {
            sign.SetActive(true);
        }
    }

    void Update()
    {
        if (MainCamera != null)
        {
            Transform cameraTransform = MainCamera.transform;
            float t = smoothTimex > 0f ? Mathf.Clamp01(Time.deltaTime / smoothTimex) : 1f;
            cameraTransform.localPosition = Vector3.Lerp(cameraTransform.localPosition, targetVector3, t);
        }
    }
}
