/*
 * Holds inspector references for one handbook hero entry, plus its uid.
 */
using UnityEngine;

public class UI_IllustratedHandbookHeroItem : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    public Transform heroIcon;
    public UISprite ifUpgrade;
    [HideInInspector]
    public int uid;
}
