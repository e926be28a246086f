/*
 * Places a frame of border lines, corner sprites and a top title around the edges of the UI root
 * once at Start, with (0, 0) at the centre. Unassigned sprites are skipped.
 */
using UnityEngine;

public class DifficultyDecorateComponent : MonoBehaviour
{
    public UISprite topLine;
    public UISprite bottomLine;
    public UISprite LBSprite;
    public UISprite RBSprite;
    public UISprite LTSprite;
    public UISprite RTSprite;
    public UISprite leftLine;
    public UISprite rightLine;
    public UISprite topTitleSprite;

    // Use this for initialization
    void Start()
    {
        // Half the root size reaches each edge: a 1280 x 720 root puts LTSprite at (-640, 360) and
        // RBSprite at (640, -360).
        Vector2 v2 = Game.GetUIRootSize();
        if (topLine != null)
        {
            // Horizontal lines are 2 units longer than the root width, e.g. 1282 for 1280.
            topLine.width = (int)v2.x + 2;
            topLine.gameObject.transform.localPosition = new Vector3(0, v2.y / 2, 0);
        }

        if (bottomLine != null)
        {
            bottomLine.width = (int)v2.x + 2;
            bottomLine.gameObject.transform.localPosition = new Vector3(0, -v2.y / 2, 0);
        }
        if (LBSprite != null)
        {
            LBSprite.gameObject.transform.localPosition = new Vector3(-v2.x / 2, -v2.y / 2, 0);
        }
        if (RBSprite != null)
        {
            RBSprite.gameObject.transform.localPosition = new Vector3(v2.x / 2, -v2.y / 2, 0);
        }
        if (LTSprite != null)
        {
            LTSprite.gameObject.transform.localPosition = new Vector3(-v2.x / 2, v2.y / 2, 0);
        }
        if (RTSprite != null)
        {
            RTSprite.gameObject.transform.localPosition = new Vector3(v2.x / 2, v2.y / 2, 0);
        }
        if (leftLine != null)
        {
            // Side lines take the root height plus 2 as their width.
            leftLine.width = (int)v2.y + 2;
            leftLine.gameObject.transform.localPosition = new Vector3(-v2.x / 2, 0, 0);
        }
        if (rightLine != null)
        {
            rightLine.width = (int)v2.y + 2;
            rightLine.gameObject.transform.localPosition = new Vector3(v2.x / 2, 0, 0);
        }
        if (topTitleSprite != null)
        {
            // The title sits 26 units below the top edge.
            topTitleSprite.gameObject.transform.localPosition = new Vector3(0, v2.y / 2 - 26, 0);
        }
    }
}
