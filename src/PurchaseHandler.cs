/*
 * Init registers one non-consumable product and starts Unity IAP, whose answers come back through
 * the IStoreListener callbacks and are passed on as events. OnInitialized stores the controller
 * and extensions, and only after that do BuyFullVersion and RestorePurchases act; before it they
 * do nothing. ProcessPurchase raises onPurchaseSuccess for every product, not only the full
 * version.
 */
using System;
using Engine.Abstract;
using Flunity.Utils;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The game's store listener for the full version; a bought or restored full version turns
/// userInfo.isFullVersion on.
/// </summary>
public class PurchaseHandler : MonoSingleton<PurchaseHandler>, IStoreListener
{
	public const string FULL_VERSION_ID = "fullversion";

	public event Action onInitialize;
	public event Action<Product> onPurchaseSuccess;
	public event Action<Product> onPurchaseFail;

	private IStoreController _controller;
	private IExtensionProvider _extensions;

	public bool initialized
	{
		// Set only by OnInitialized, so it stays false when initialization fails.
		get { return _controller != null; }
	}

	public override void Init()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(FULL_VERSION_ID, ProductType.NonConsumable);
		// The answer arrives later, through OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyFullVersion()
	{
		if (initialized)
		{
			_controller.InitiatePurchase(_controller.products.WithID(FULL_VERSION_ID));
		}
	}

	public void RestorePurchases()
	{
		if (initialized)
		{
			// The callback receives whether restoring succeeded and only logs it.
			_extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("Purchases restored: " + result));
		}
	}

	/// <summary>
	/// Null until the store is initialized.
	/// </summary>
	public ProductMetadata GetBuyFullVersionPurchaseDetails()
	{
		return initialized ? _controller.products.WithID(FULL_VERSION_ID).metadata : null;
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		_controller = controller;
		_extensions = extensions;
		EventUtil.Dispatch(onInitialize);
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Purchasing is not initialized: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		if (e.purchasedProduct.definition.id == FULL_VERSION_ID)
		{
			GameController.Instance.userInfo.isFullVersion = true;
		}
		EventUtil.Dispatch(onPurchaseSuccess, e.purchasedProduct);
		// Complete tells the store that the purchase is finished, so it is not delivered again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		EventUtil.Dispatch(onPurchaseFail, product);
	}
}
