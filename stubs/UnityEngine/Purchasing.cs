// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: its store always answers
// unpaid (a purchase fails, a restore finds nothing). Only a test's own call to
// UnityPurchasing.AnswerPaid makes it sell; no setting, file or start does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }

		public ProductType type { get; internal set; }
	}

	public class ProductMetadata
	{
		public string isoCurrencyCode { get; internal set; }

		public decimal localizedPrice { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }

		public ProductMetadata metadata { get; internal set; }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class ProductCollection
	{
		internal List<Product> all;

		public Product WithID(string id)
		{
			return all.FirstOrDefault(it => it.definition.id == id);
		}
	}

	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(Product product);
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition { id = id, type = type });
			return this;
		}
	}

	public static class UnityPurchasing
	{
		static bool _paid;

		/// <summary>For a test's own call only: the store sells from now until the next start.</summary>
		public static void AnswerPaid()
		{
			_paid = true;
		}

		internal static void Restart()
		{
			_paid = false;
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener, products = new ProductCollection() };
			// Every product gets the same fixed price and currency here, while the real store
			// gives each product its own localized price.
			store.products.all = builder.products.Select(it => new Product { definition = it, metadata = new ProductMetadata { isoCurrencyCode = "USD", localizedPrice = 0.99m } }).ToList();
			// Initialization answers at once, inside this call, while Unity IAP reports
			// OnInitialized later and asynchronously.
			listener.OnInitialized(store, store);
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			internal IStoreListener listener;
			readonly List<Product> _bought = new List<Product>();

			public ProductCollection products { get; internal set; }

			public T GetExtension<T>()
			{
				return (T)(object)this;
			}

			public void InitiatePurchase(Product product)
			{
				if (_paid)
				{
					_bought.Add(product);
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
				else
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
				}
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				// Every product bought through this store object is replayed, consumables too,
				// while Apple's restore returns only non-consumables and subscriptions.
				foreach (Product product in _bought.ToList())
				{
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				}
				callback(true);
			}
		}
	}
}
