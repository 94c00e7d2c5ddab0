using UnityEngine;

/// <summary>
/// screen_select's buy popup: the same popup as the shop's, opened by hint or by hero.
/// </summary>
public class buy_pop : pop_shop_buy
{
	public void InitHint()
	{
		Open(1);
	}

	public void InitBuy(int nIndex)
	{
		Open(nIndex);
	}
}
