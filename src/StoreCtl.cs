using UnityEngine;

/// <summary>
/// Store selection, and the gold for M exchange that the lobby and the game UI share.
/// </summary>
public class StoreCtl : MonoBehaviour
{
	public static int	selectidx	= 0;
	public static bool	isPress		= false;

	/// <summary>
	/// Pays shop_exchange[selectidx + 6].Price_Gold gold for the M of that row's consumable item,
	/// and saves. False, with nothing changed, where the gold is short.
	/// </summary>
	public static bool ExchangeGold()
	{
		TableMgr.Shop_Exchange exchange = TableMgr.shop_exchange[selectidx + 6];

		if(Constant.Instance.userGold.Self < exchange.Price_Gold)
		{
			return false;
		}

		Constant.Instance.UpdateUser(Constant.Instance.userBP.Self, Constant.Instance.userM.Self + TableMgr.item_consumable[exchange.ItemIndex].Mmoney, Constant.Instance.userGold.Self - exchange.Price_Gold);
		TableMgr.SaveForEncrypt(true);

		return true;
	}
}
