/*
 * Switches a hero-type button between usable and blocked. true makes icon and background white and
 * enables the BoxCollider so clicks register. false makes them black and disables the collider so
 * clicks are ignored.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class UI_TypeBtn : MonoBehaviour {
    [HideInInspector]
    public bool bl;
    public UISprite bg;
    public UILabel lb;
    public UISprite icon;
    public HeroSceneWndComponent.HeroType type;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    public void SetArrows(bool bl) {
        if (bl) {            
            this.icon.color = Color.white;
            gameObject.GetComponent<BoxCollider>().enabled = true;
            bg.color = Color.white;
        }
        else {
            this.icon.color = Color.black;            
            gameObject.GetComponent<BoxCollider>().enabled = false;
            bg.color = Color.black;
        }
    }
}
