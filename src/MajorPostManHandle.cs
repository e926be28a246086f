using UnityEngine;

/// <summary>
/// On the postman of the main city: shows his letter while there is unread mail, and the question
/// mark over the snowman while there are snowman questions to answer. MailProxy and the main
/// window reach the current one through GetMajorPostManHandle.
/// </summary>
public class MajorPostManHandle : MonoBehaviour
{
    /// <summary>
    /// Whether there is mail to show; kept while no postman is in the scene, so a postman made
    /// later starts in that state.
    /// </summary>
    public static bool isOpen = false;

    private static MajorPostManHandle msInstance;

    // 邮差身上的信件
    public GameObject postMark;
    // 雪人头上的问号
    public GameObject snowManMark;

    public static MajorPostManHandle GetMajorPostManHandle()
    {
        return msInstance;
    }

    void Awake()
    {
        msInstance = this;
    }

    void Start()
    {
        if (isOpen)
        {
            OpenPost();
        }
        else
        {
            ClosePost();
        }
        SnowManState(SnowManProxy.haveAns);
    }

    void OnDestroy()
    {
        if (msInstance == this)
        {
            msInstance = null;
        }
    }

    public void OpenPost()
    {
        postMark.SetActive(true);
    }

    public void ClosePost()
    {
        postMark.SetActive(false);
    }

    /// <summary>
    /// haveAns false: questions are waiting, so the snowman shows his question mark.
    /// </summary>
    public void SnowManState(bool haveAns)
    {
        snowManMark.SetActive(!haveAns);
    }
}
