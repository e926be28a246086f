using UnityEngine;

/// <summary>
/// Editor test hook that jumps straight to the battle boot scene.
/// </summary>
public class TestBattle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.LoadLevel("BattleSceneBooter");
	}
}
