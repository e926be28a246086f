/*
 * Data holder for one trail model: uid, hero, label, mount and shadow objects, battle and failure
 * flags, a slot index and three vectors. Start and Update do nothing.
 */
using UnityEngine;
public class TrailModelData : MonoBehaviour
{

    [HideInInspector]
    public ulong uid;
    [HideInInspector]
    public GameObject heroModel;
    [HideInInspector]
    public GameObject label;
    [HideInInspector]
    public GameObject mountModel;
    [HideInInspector]
    public GameObject shadowModel;
    [HideInInspector]
    public bool IsBattle;
    [HideInInspector]
    public int pos=0;
    [HideInInspector]
    public bool failure;

    /// <summary>
    /// Unlike the hidden fields above, these three vectors appear in the inspector.
    /// </summary>
    public Vector3 rotate;
    public Vector3 movePos;
    public Vector3 position;


    void Start()
    {

    }

    void Update()
    { }
}
