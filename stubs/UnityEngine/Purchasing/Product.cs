// Stand-in for Unity IAP (UnityEngine.Purchasing.Product and its collection): products the code configured, each with its price in StoreCatalogue; one the catalogue does not list (the game names no price for it) answers a neutral "$0.99".
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public string storeSpecificId { get; private set; }

		public ProductDefinition(string id, string storeSpecificId)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
		}
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; private set; }
		public decimal localizedPrice { get; private set; }

		public ProductMetadata(string priceString, decimal localizedPrice)
		{
			localizedPriceString = priceString;
			this.localizedPrice = localizedPrice;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; private set; }
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
			decimal price = StoreCatalogue.UsdPrices.GetValueOrDefault(definition.storeSpecificId, 0.99m);
			metadata = new ProductMetadata("$" + price.ToString(System.Globalization.CultureInfo.InvariantCulture), price);
			// Every product is reported purchasable here, while in Unity IAP this flag comes from
			// the store and is false for a product the store does not know.
			availableToPurchase = true;
		}
	}

	public class ProductCollection
	{
		private readonly List<Product> products;

		internal ProductCollection(IEnumerable<ProductDefinition> definitions)
		{
			products = definitions.Select(d => new Product(d)).ToList();
		}

		public Product[] all
		{
			get { return products.ToArray(); }
		}

		public Product WithID(string id)
		{
			return products.FirstOrDefault(p => p.definition.id == id);
		}

		public Product WithStoreSpecificID(string id)
		{
			return products.FirstOrDefault(p => p.definition.storeSpecificId == id);
		}
	}
}
