// Stand-in for the store's product catalogue (the prices the Play console holds per product id): the prices that the game's store config (src/Resources/ServerIAPControl.json) names for its products.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	internal static class StoreCatalogue
	{
		internal static readonly Dictionary<string, decimal> UsdPrices = new Dictionary<string, decimal>
		{
			{ "combo_pack_cms_5", 4.99m },
			{ "combo_pack_cms_10", 9.99m },
			{ "starter_v3_coin_pack1", 0.99m },
			{ "starter_v3_coin_pack2", 1.99m },
			{ "starter_v3_coin_pack3", 2.99m },
			{ "starter_v3_gem_pack2", 1.99m },
			{ "starter_v3_gem_pack3", 2.99m },
			{ "starter_v3_gem_pack5", 4.99m },
			{ "starter_v3_combo_pack_5", 4.99m },
			{ "starter_v3_combo_pack_10", 9.99m },
			{ "starter_v3_combo_pack_20", 19.99m },
			{ "starter_v3_combo_pack_100", 99.99m }
		};
	}
}
