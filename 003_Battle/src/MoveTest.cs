using UnityEngine;

/// <summary>
/// The fold-out menu on an owned mine: BtnOpen shows or hides the buttons Btn1 to Btn3; pressing
/// one of those folds the menu up again.
/// </summary>
public class MoveTest : MonoBehaviour
{
    private bool mOpen;

    public void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("BtnOpen"))
        {
            SetOpen(!mOpen);
        }
        else if (clickBtn.name.StartsWith("Btn"))
        {
            SetOpen(false);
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
