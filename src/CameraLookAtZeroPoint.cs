/*
 * Each frame, turns the main camera toward the world origin, first assigning the inspector x, y
 * and z values as Euler angles under the shown condition.
 */
using UnityEngine;

public class CameraLookAtZeroPoint : MonoBehaviour 
{
    private Camera goCamera;

    [SerializeField]
    public float x;
    [SerializeField]
    public float y;
    [SerializeField]
    public float z;

    private float originalX;
    private float originalY;
    private float originalZ;

	// Use this for initialization
    void Start () 
	{
        // The camera is fetched only once; if there is no main camera, Update does nothing.
        goCamera = Camera.mainCamera;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (goCamera != null)
        {
            if (Mathf.Abs(x - originalX) < 0.001f || Mathf.Abs(y - originalY) < 0.001f || Mathf.Abs(z - originalZ) < 0.001f)
            {
                goCamera.transform.eulerAngles = new Vector3(x, y, z);
                originalX = x;
                originalY = y;
                originalZ = z;
            }
            goCamera.transform.LookAt(Vector3.zero);
        }
	}
}
