// Stand-in for Unity IAP (UnityEngine.Purchasing). No store is reached and nothing is ever paid:
// UnityPurchasing.Initialize answers OnInitialized at once with a controller holding the products the builder registered;
// InitiatePurchase answers OnPurchaseFailed; Apple restore answers at once with nothing restored. Only a test's own calls
// deliver a purchase to the listener's ProcessPurchase: CompletePurchaseForTest, or PayNextPurchaseForTest for the next
// purchase the game starts.
// The store (the game's listener and its products) is dropped on Engine.Resetting, so a test reaches only the listener
// that its own boot initialised.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public static class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	public static class AmazonApps
	{
		public const string Name = "AmazonApps";
	}

	// Store-specific product ids, keyed by store name.
	public class IDs : IEnumerable
	{
		readonly Dictionary<string, string> ids = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
			{
				ids[store] = id;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return ids.GetEnumerator();
		}
	}

	public class StandardPurchasingModule
	{
		static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

		public static StandardPurchasingModule Instance()
		{
			return instance;
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public bool availableToPurchase { get { return true; } }

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}
	}

	public class ProductCollection
	{
		public Product[] all { get; private set; }

		internal ProductCollection(Product[] all)
		{
			this.all = all;
		}

		public Product WithID(string id)
		{
			return Array.Find(all, p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public static class UnityPurchasing
	{
		static Store store;
		static bool payNext;

		static UnityPurchasing()
		{
			Engine.Resetting += () =>
			{
				store = null;
				payNext = false;
			};
		}

		// Test only: the next purchase the game starts is paid.
		public static void PayNextPurchaseForTest()
		{
			payNext = true;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			store = new Store(listener, builder.definitions.ConvertAll(d => new Product(d)).ToArray());
			listener.OnInitialized(store, store);
		}

		// Test only: the store delivers a paid purchase of this registered product to the listener's ProcessPurchase.
		public static PurchaseProcessingResult CompletePurchaseForTest(string productId)
		{
			Product product = store?.products.WithID(productId);
			if (product == null)
			{
				throw new InvalidOperationException("No product '" + productId + "' was registered through UnityPurchasing.Initialize");
			}
			return store.listener.ProcessPurchase(new PurchaseEventArgs(product));
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public readonly IStoreListener listener;

			public ProductCollection products { get; private set; }

			public Store(IStoreListener listener, Product[] products)
			{
				this.listener = listener;
				this.products = new ProductCollection(products);
			}

			public void InitiatePurchase(Product product)
			{
				if (payNext)
				{
					payNext = false;
					listener.ProcessPurchase(new PurchaseEventArgs(product));
					return;
				}
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() where T : IStoreExtension
			{
				return this is T extension ? extension : default(T);
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				callback?.Invoke(true);
			}
		}
	}
}
