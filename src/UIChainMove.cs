using UnityEngine;

/// <summary>
/// Keeps a looping chain inside a band by jumping it one MoveSignMax step whenever it crosses a
/// reference object.
/// </summary>
public class UIChainMove : MonoBehaviour {
    public Vector3 MoveSignMax;
    public GameObject UpReferenceobj;//上提示物
    public GameObject DownReferenceobj;//下提示物
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // World positions are compared while the step is applied in local space, so MoveSignMax
        // must match the spacing of the chain links.
        if (gameObject.transform.position.y < DownReferenceobj.transform.position.y )
        {
           
            gameObject.transform.localPosition += MoveSignMax;

        }
        if (gameObject.transform.position.y > UpReferenceobj.transform.position.y)
        {
            gameObject.transform.localPosition -= MoveSignMax;

        }
	}
}
