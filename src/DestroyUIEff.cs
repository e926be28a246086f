/*
 * Destroys its GameObject once the longest UITweener on it finishes; e.g. tweens of 0.2+0.5 and
 * 0+1.0 seconds give a 1.0-second delay. With no tweeners, nothing is destroyed.
 */
using UnityEngine;

public class DestroyUIEff : MonoBehaviour 
{
	void Start () {

	}
	
	void Update () {
	
	}

	public void DestroyEff()
	{
		UITweener [] tweener = transform.GetComponents<UITweener> ();
		if (tweener.Length > 0) {
			float delay = tweener [0].delay + tweener [0].duration;
			for (int i = 0; i < tweener.Length; i++) {
				if (delay < tweener [i].delay + tweener [i].duration)
					delay = tweener [i].delay + tweener [i].duration;
			}
			Destroy (this.gameObject, delay);
		}
	}
}
