using UnityEngine;

/// <summary>
/// The path of tiles in the trial scene, one line of tiles (child "Line1", "Line2", ...) leading
/// to each enemy spot. The lines up to the enemy that can be fought stand in place; the line to
/// it can rise out of the ground.
/// </summary>
public class TrialSceneMoveTilesComponent : MonoBehaviour
{
    // 地砖升起的深度与时间
    private const float RISE_DEPTH = 2f;
    private const float RISE_TIME = 0.6f;

    /// <summary>
    /// Shows lines 1 to lineNum in place and hides the lines after it.
    /// </summary>
    public void SetLinePos(int lineNum)
    {
        for (int i = 1; i <= transform.childCount; i++)
        {
            Transform line = transform.Find("Line" + i);
            if (line == null)
            {
                continue;
            }
            TweenPosition tween = line.GetComponent<TweenPosition>();
            if (tween != null && tween.enabled)
            {
                tween.enabled = false;
                line.localPosition = tween.to;
            }
            line.gameObject.SetActive(i <= lineNum);
        }
    }

    /// <summary>
    /// As SetLinePos, with line lineNum rising out of the ground to its place.
    /// </summary>
    public void PlayLineRise(int lineNum)
    {
        SetLinePos(lineNum);
        Transform line = transform.Find("Line" + lineNum);
        if (line == null)
        {
            return;
        }
        Vector3 pos = line.localPosition;
        line.localPosition = pos - new Vector3(0f, RISE_DEPTH, 0f);
        TweenPosition.Begin(line.gameObject, RISE_TIME, pos);
    }
}
