using UnityEngine;

public class UI_TrailEnemyName : MonoBehaviour {


	/// <summary>
	/// These arrays are assigned in the inspector, and nothing here reads them.
	/// </summary>
	public GameObject[] enemyPos;
	public UILabel[] enemyName;
	public UILabel[] enemyNum;
	public UISprite[] enemyArrows;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
