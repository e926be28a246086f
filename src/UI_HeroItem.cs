/*
 * Holds one hero entry's ids, slot position and display widgets; Start and Update are empty, so
 * the entry has no behaviour of its own.
 */
using UnityEngine;
using System;

public class UI_HeroItem : MonoBehaviour {

	public UInt64 uid;
	public int tid;
	[HideInInspector]
	public NEWEmbattleWndComponent ebsWCom;

	public int pos;
	public UISprite icon;
	public UISprite IconFrame;
	public UILabel grade;
	public UILabel lv;
	public UISprite lvSp;
	public UISprite ifBattle;
	public UILabel ifBattleLa;
	public UISprite profession;
	public UISprite checkSp;
	public UISprite moveSp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
