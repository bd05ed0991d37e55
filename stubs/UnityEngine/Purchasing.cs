// Stand-in for Unity IAP (billing is not rebuilt). The store answers unpaid: a purchase fails unless a
// test's own call to UnityPurchasing.MarkPaid marked that product paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable }

	public enum InitializationFailureReason { PurchasingUnavailable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IPurchasingModule { }

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public bool availableToPurchase { get; internal set; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static readonly HashSet<string> paid = new HashSet<string>();

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener, products = builder.products };
			// OnInitialized runs before Initialize returns, unlike Unity IAP, which answers later.
			listener.OnInitialized(store, store);
		}

		/// <summary>For a test alone: the store answers that this product is paid.</summary>
		public static void MarkPaid(string productId) => paid.Add(productId);

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase(Product product)
			{
				if (paid.Contains(product.definition.id))
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			/// <summary>
			/// Any extension type gets this store, and a type it doesn't implement throws on the
			/// cast.
			/// </summary>
			public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (var p in products.all)
					if (paid.Contains(p.definition.id))
						listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
				callback(true);
			}
		}
	}
}
