/*
 * Deactivates its GameObject and children on Start, then reactivates them after delayTime seconds.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
	public float delayTime = 1f;

	// Use this for initialization
	void Start ()
	{
		gameObject.SetActiveRecursively(false);
		Invoke("DelayFunc", delayTime);
	}

	void DelayFunc()
	{
		gameObject.SetActiveRecursively(true);
	}
}
