using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Player level-up popup: the player's new level.
/// </summary>
public class PlayerLvUpWndComponent : MonoBehaviour
{
    public UILabel levelLabel;

    public void SetPlayerLvUpData()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        levelLabel.text = playerProxy.level.ToString();
    }
}
