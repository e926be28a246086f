/*
 * Error popup: ShowErr shows a localized message, stores an optional callback and activates the
 * panel. Clicking the close object hides the panel and calls the callback with false.
 */
using UnityEngine;

public class UI_EmbattleErr : MonoBehaviour 
{
    void Start()
    {
        // The close handler is attached once in Start, so repeated ShowErr calls do not add more
        // handlers.
        UIEventListener.Get(close).onClick += CloseErr;
    }

    void Update()
    {
    }

    public delegate void SetButBox(bool bl);

    public GameObject close;

    public GameObject err;

    public UILabel errText;

    private SetButBox setbutbox;

    public void ShowErr(string err, SetButBox callBack = null)
    {
        setbutbox = callBack;
        errText.text = Game.GetLanguageByKey(err);
        gameObject.SetActive(true);
    }

    private void CloseErr(GameObject go)
    {
        gameObject.SetActive(false);
        if (setbutbox != null)
        {
            setbutbox(false);
        }
    }
}
