/// <summary>
/// Guild war shops (mTypeSign 8 to 12): the shop window under its own name.
/// </summary>
public class PlayerShopLegionWnd : PlayerShopWnd
{
    public new static string NAME = "PlayerShopLegionWnd";
}
