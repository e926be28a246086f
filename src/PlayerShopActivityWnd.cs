/// <summary>
/// Activity point shop, opened from the magical box and talent card windows: the shop window under
/// its own name, for the shop type its opener sets in PlayerShopWnd.mTypeSign.
/// </summary>
public class PlayerShopActivityWnd : PlayerShopWnd
{
    public new static string NAME = "PlayerShopActivityWnd";
}
