// Stand-in for Unity IAP (UnityEngine.Purchasing.ConfigurationBuilder, StandardPurchasingModule): collects the products the code adds.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

		private ConfigurationBuilder()
		{
		}

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			Products.RemoveAll(p => p.id == id);
			// The product type is dropped here, while Unity IAP keeps it in the product
			// definition.
			Products.Add(new ProductDefinition(id, id));
			return this;
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule module = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance()
		{
			return module;
		}
	}
}
