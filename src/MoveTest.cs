using UnityEngine;

/// <summary>
/// The fold-out menu on an owned mine (the mine's id is its parent's name): BtnOpen shows or hides
/// the buttons Btn1 to Btn3; pressing one of those folds the menu up again. Btn1 opens the mines
/// window's upgrade panel for this mine, Btn2 its speed-up panel.
/// </summary>
public class MoveTest : MonoBehaviour
{
    private bool mOpen;

    void Start()
    {
        foreach (string name in new string[] { "BtnOpen", "Btn1", "Btn2", "Btn3" })
        {
            UIEventListener.Get(transform.Find(name).gameObject).onClick += DealClickUIButton;
        }
        SetOpen(false);
    }

    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnOpen"))
        {
            SetOpen(!mOpen);
        }
        else if (clickBtn.name.StartsWith("Btn"))
        {
            SetOpen(false);
            HRSceneCampNewResWndComponent mines = NGUITools.FindInParents<HRSceneCampNewResWndComponent>(gameObject);
            uint mineId;
            if (mines == null || !uint.TryParse(transform.parent.name, out mineId))
            {
                return;
            }
            mines.mMainResSignNow = mineId;
            if (clickBtn.name.Equals("Btn1"))
            {
                mines.OpenCampResUpLv();
            }
            else if (clickBtn.name.Equals("Btn2"))
            {
                mines.OpenCampResSpeed();
            }
        }
    }

    private void SetOpen(bool open)
    {
        mOpen = open;
        for (int i = 1; i <= 3; i++)
        {
            Transform btn = transform.Find("Btn" + i);
            if (btn != null)
            {
                btn.gameObject.SetActive(open);
            }
        }
    }
}
