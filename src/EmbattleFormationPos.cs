/*
 * Drives one formation slot: it holds the id fields of the hero placed there and can flash its eff
 * object a set number of times. EffOne starts a 0.1 s fade-in plus a fade-out delayed by 0.1 s,
 * and the fade-out's finish callback EffOver counts down and rebuilds the pair until the count
 * reaches zero. EffOne(3) gives three flashes: 3→2, 2→1, then 1→0 stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmbattleFormationPos : MonoBehaviour 
{
	[HideInInspector]
	public int mtid;
	[HideInInspector]
	public ulong muid;
	[HideInInspector]
	public EmbattleProxy.HeroType heroType = EmbattleProxy.HeroType.Mine;
    [HideInInspector]
    public uint playerID;

	public GameObject eff;
	// 背景circle
	public UISprite noIcon;
	public GameObject item;
	public int pos;

	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	/// <summary>
	/// Holds the live tween pair so that each new round destroys the old components instead of
	/// stacking them on eff.
	/// </summary>
	List<TweenAlpha> efflist = new List<TweenAlpha>();
	float flashesLeft = 0;
	public void EffOne(float time){
		flashesLeft = time;
		for(int i=0;i<efflist.Count;i++){
			Destroy(efflist[i]);
		}
		efflist.Clear();
		TweenAlpha tAlpha = eff.AddComponent<TweenAlpha>();
		tAlpha.to = 1f;
		tAlpha.from = 0f;
		tAlpha.duration = 0.1f;
		efflist.Add(tAlpha);
		TweenAlpha tAlpha1 = eff.AddComponent<TweenAlpha>();
		tAlpha1.to = 0f;
		tAlpha1.from = 1f;
		tAlpha1.duration = 0.1f;
		tAlpha1.delay = 0.1f;
		tAlpha1.SetOnFinished(EffOver);
		efflist.Add(tAlpha1);
	}
	public void EffOver(){
		// When flashesLeft reaches 0, the tweens are cleared and nothing new is added, so eff is
		// left at alpha 0.
		flashesLeft--;
		for(int i=0;i<efflist.Count;i++){
			Destroy(efflist[i]);
		}
		efflist.Clear();
		if(flashesLeft>0){
			TweenAlpha tAlpha = eff.AddComponent<TweenAlpha>();
			tAlpha.to = 1f;
			tAlpha.from = 0f;
			tAlpha.duration = 0.1f;
			efflist.Add(tAlpha);
			TweenAlpha tAlpha1 = eff.AddComponent<TweenAlpha>();
			tAlpha1.to = 0f;
			tAlpha1.from = 1f;
			tAlpha1.duration = 0.1f;
			tAlpha1.delay = 0.1f;
			tAlpha1.SetOnFinished(EffOver);
			efflist.Add(tAlpha1);
		}
	}
}
