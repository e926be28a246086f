using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;

/// <summary>
/// The boxes in the magical box scene. The window is shown through it once both its resources
/// and the box info are in; a draw opens the box of its kind and closes it again afterwards.
/// </summary>
public class MagicalBoxSceneComp : MonoBehaviour
{
    //普通宝箱开启类型 1 单抽 2 十连，其余为稀有宝箱
    private const int BOX_NORMAL = 1;
    private const int BOX_NORMAL_TEN = 2;
    private const float OPEN_TIME = 1f;

    public GameObject normalBox;
    public GameObject normalBoxOpen;
    public GameObject rareBox;
    public GameObject rareBoxOpen;

    public bool isResLoad = false;
    public bool isMagicalBoxInfoBack = false;

    /// <summary>
    /// The boxes are part of the level, so they are ready once it is loaded.
    /// </summary>
    public void LoadRes()
    {
        CloseBox(true);
        CloseBox(false);
        isResLoad = true;
        if (isMagicalBoxInfoBack)
        {
            ShowCampThrough();
        }
    }

    public void ShowCampThrough()
    {
        MagicalBoxWnd magicalBoxWnd = Facade.Instance.RetrieveMediator(MagicalBoxWnd.NAME) as MagicalBoxWnd;
        if (magicalBoxWnd != null)
        {
            magicalBoxWnd.ShowCampThrough(this);
        }
    }

    public void HideBox(int type)
    {
        if (IsNormal(type))
        {
            normalBox.SetActive(false);
        }
        else
        {
            rareBox.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the open box of the draw's kind for the length of the opening.
    /// </summary>
    public IEnumerator OpenBox(int type)
    {
        if (IsNormal(type))
        {
            normalBoxOpen.SetActive(true);
        }
        else
        {
            rareBoxOpen.SetActive(true);
        }
        yield return new WaitForSeconds(OPEN_TIME);
    }

    public void CloseBox(bool normal)
    {
        if (normal)
        {
            normalBoxOpen.SetActive(false);
            normalBox.SetActive(true);
        }
        else
        {
            rareBoxOpen.SetActive(false);
            rareBox.SetActive(true);
        }
    }

    private bool IsNormal(int type)
    {
        return type == BOX_NORMAL || type == BOX_NORMAL_TEN;
    }
}
