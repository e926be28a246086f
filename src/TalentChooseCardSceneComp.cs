using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;

/// <summary>
/// The archery targets of the talent card scene: an arrow stands in each slot (1 to 5) that was
/// hit. mVector3Ram holds each slot's hit offset, which the window also applies to its marker.
/// </summary>
public class TalentChooseCardSceneComp : MonoBehaviour
{
    private const int SLOT_COUNT = 5;
    private const float SHOT_TIME = 0.5f;
    private const float HIT_OFFSET = 10f;

    public Vector3[] mVector3Ram = new Vector3[SLOT_COUNT + 1];

    private List<int> mLastShotSlots = new List<int>();

    /// <summary>
    /// Picks the hit offset of every slot and takes all arrows down.
    /// </summary>
    public void InitData()
    {
        for (int slot = 1; slot <= SLOT_COUNT; slot++)
        {
            mVector3Ram[slot] = new Vector3(Random.Range(-HIT_OFFSET, HIT_OFFSET), Random.Range(-HIT_OFFSET, HIT_OFFSET), 0f);
        }
        ClearAllArchery();
    }

    public void ArrowFly(int slot)
    {
        Transform arrow = GetArrow(slot);
        if (arrow != null)
        {
            arrow.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Takes down the arrows of the last shooting.
    /// </summary>
    public void ClearArchery()
    {
        foreach (int slot in mLastShotSlots)
        {
            HideArrow(slot);
        }
        mLastShotSlots.Clear();
    }

    public void ClearAllArchery()
    {
        for (int slot = 1; slot <= SLOT_COUNT; slot++)
        {
            HideArrow(slot);
        }
        mLastShotSlots.Clear();
    }

    /// <summary>
    /// Shoots one arrow into the slot of each reward, one after the other, then calls onEnd.
    /// </summary>
    public void DoActionArchery(bool isShowEffects, List<TExtGiftRwd> awards, UIEventListener.VoidDelegate onEnd)
    {
        StartCoroutine(Shoot(awards, onEnd));
    }

    private IEnumerator Shoot(List<TExtGiftRwd> awards, UIEventListener.VoidDelegate onEnd)
    {
        for (int i = 0; i < awards.Count; i++)
        {
            int slot = (int)awards[i].slotid;
            ArrowFly(slot);
            mLastShotSlots.Add(slot);
            yield return new WaitForSeconds(SHOT_TIME);
        }
        if (onEnd != null)
        {
            onEnd(gameObject);
        }
    }

    private void HideArrow(int slot)
    {
        Transform arrow = GetArrow(slot);
        if (arrow != null)
        {
            arrow.gameObject.SetActive(false);
        }
    }

    private Transform GetArrow(int slot)
    {
        return transform.Find("Arrow" + slot);
    }
}
