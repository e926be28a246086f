using UnityEngine;
using System.Collections;

/// <summary>
/// Victory animation: the victory title, then the stars won lighting up one after the other
/// (children "Star1".."Star3" of starRoot; all at once when immediately), then the background,
/// then the callback.
/// </summary>
public class BattleResultWinComponent : MonoBehaviour
{
	public GameObject winObj;
	public GameObject starRoot;
	public GameObject bgObj;

	private const int MAX_STAR = 3;
	private const float STAR_INTERVAL = 0.3f;
	private const float STAR_TIME = 0.2f;
	private const float STAR_START_SCALE = 2f;

	private ShowAnimEndCallBack mCallBack;

	void Start()
	{
		// Restores normal time speed in case an earlier screen changed it.
		Time.timeScale = 1;
	}

	public void Show(int star, bool immediately, ShowAnimEndCallBack callBack = null)
	{
		winObj.SetActive(true);
		mCallBack = callBack;
		bgObj.SetActive(false);
		for (int i = 1; i <= MAX_STAR; i++)
		{
			Transform starTrans = starRoot.transform.Find("Star" + i);
			if (starTrans != null)
			{
				starTrans.gameObject.SetActive(false);
			}
		}
		StartCoroutine(_playStarAnim(star, immediately));
	}

	IEnumerator _playStarAnim(int star, bool immediately)
	{
		for (int i = 1; i <= star && i <= MAX_STAR; i++)
		{
			Transform starTrans = starRoot.transform.Find("Star" + i);
			if (starTrans == null)
			{
				continue;
			}
			starTrans.gameObject.SetActive(true);
			if (!immediately)
			{
				starTrans.localScale = Vector3.one * STAR_START_SCALE;
				TweenScale.Begin(starTrans.gameObject, STAR_TIME, Vector3.one);
				yield return new WaitForSeconds(STAR_INTERVAL);
			}
		}
		bgObj.SetActive(true);
		if (mCallBack != null)
		{
			mCallBack();
		}
	}

	public delegate void ShowAnimEndCallBack();
}
