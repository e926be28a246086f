/*
 * Drives the open animation of one lottery box. The window hands it a reward icon. The box then
 * either plays a short squash tween followed by the icon popping in and a glow, or, after a
 * half-second delay, switches straight to the open box with the icon showing. The shadow appears
 * by itself 0.45 seconds after Start. The name label is filled but kept hidden until an open step
 * turns it on for team rewards.
 */
using UnityEngine;
using System.Collections;

public class BattleLotteryItemBoxComponent : MonoBehaviour {

    //Component
    public GameObject box;
    public GameObject light;
    public GameObject shadow;
    public GameObject boxOpen;
    GameObject nameObj;
    GameObject showIcon;
    /// <summary>
    /// Keeps the team-reward flag from ShowBoxOpen until ShowBoxOpenAnim reads it. That tween
    /// callback takes no arguments, so the flag has to live in a field.
    /// </summary>
    bool isFromTeam = false;
    void Start()
    {

        StartCoroutine(ShowShadow());
    }
    IEnumerator ShowShadow()
    {
        yield return new WaitForSeconds(0.45f);
        shadow.SetActive(true);
    }

    public void ShowName(string name, bool isMyself)
    {
        UILabel nameLabel = gameObject.transform.FindChild("name").gameObject.GetComponent<UILabel>();

        if (nameLabel != null && name != null)
        {
            if (isMyself)
            {
                nameLabel.color = new Color32(43, 225, 200, 255);
                nameLabel.effectStyle = UILabel.Effect.Outline;
            }
            else
            {
                nameLabel.color = new Color32(107, 68, 19, 255);
                nameLabel.effectStyle = UILabel.Effect.None;
            }
            nameLabel.text = "[b]" + name;
            // The label is left inactive here; only an open with the team flag turns it back on.
            nameLabel.gameObject.SetActive(false);
        }

    }
    public void ShowBoxOpen(GameObject icon, bool isOpenByClick, bool isFromTeamPVERewards = false)
    {
        isFromTeam = isFromTeamPVERewards;
        Vector3 v = gameObject.transform.localPosition;
        // Puts the icon 40 units above the box in local space. Callers parent the icon to the
        // box's parent, so both positions use the same coordinates.
        icon.transform.localPosition = new Vector3(v.x, v.y + 40, v.z);
        icon.gameObject.SetActive(false);
        showIcon = icon;
        if (isOpenByClick)
        {
            TweenScale t = box.AddComponent<TweenScale>();
            t.duration = 0.1f;
            t.to = new Vector3(1.0f, 0.80f, 1.0f);
            t.enabled = true;
            // When the 0.1 s squash to 80% height finishes, ShowBoxOpenAnim switches to the open
            // box.
            t.AddOnFinished(ShowBoxOpenAnim);
            icon.gameObject.SetActive(false);
        }
        else
        {
            TimeDelay timeDelay = gameObject.AddComponent<TimeDelay>();
            timeDelay.Init(0.5f, () =>{
                box.SetActive(false);
                boxOpen.SetActive(true);
                if (isFromTeamPVERewards)
                {
                    gameObject.transform.FindChild("name").gameObject.SetActive(true);
                }
                light.SetActive(false);
                // Stops the open box's own scale tween and pins it at full size, so the box
                // appears already open, with the glow off.
                boxOpen.GetComponent<TweenScale>().enabled = false;
                boxOpen.gameObject.transform.localScale = Vector3.one;
                icon.gameObject.SetActive(true);
            });
        }
    }
    void ShowBoxOpenAnim()
    {
        box.SetActive(false);
        TweenScale t = boxOpen.GetComponent<TweenScale>();
        boxOpen.SetActive(true);
        boxOpen.gameObject.transform.localScale = Vector3.one;

        if (isFromTeam)
        {
            gameObject.transform.FindChild("name").gameObject.SetActive(true);
        }
        TweenScale tWShowIcon = showIcon.AddComponent<TweenScale>();
        tWShowIcon.duration = 0.20f;
        tWShowIcon.enabled = true;
        tWShowIcon.AddOnFinished(ShowLight);
        showIcon.SetActive(true);
    }
    void ShowLight()
    {
        light.SetActive(true);
    }
}
