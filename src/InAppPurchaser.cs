/*
 * Sells eleven consumable store products through Unity IAP and turns purchase records into in-game
 * rewards. Awake publishes the instance and subscribes OnIAP to the Delegation OnIAP event. Start
 * registers the products and passes the builder to UnityPurchasing, whose OnInitialized callback
 * fills two static fields that every instance shares. The public Buy methods map a UI argument to
 * a product ID and start a purchase only after that callback has run. ProcessPurchase packs the
 * receipt and reward amounts into an IAP record and sends it through HttpProcess, while OnIAP
 * applies a record's rewards to LocalDB and GameManager and shows a summary.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using DoozyUI;
using Lean.Localization;

public class InAppPurchaser : MonoBehaviour, IStoreListener
{
	/// <summary>
	/// These are static, so a store connection made by one instance is still used after scene
	/// changes or by a new instance. Only OnInitialized sets them, and Start skips initialization
	/// while the controller is non-null.
	/// </summary>
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	/// <summary>
	/// Each ID is registered as Consumable in InitializePurchasing and matched ordinally in
	/// ProcessPurchase, so a change here affects both registration and the reward lookup. These
	/// fields are mutable statics, not constants.
	/// </summary>
	public static string kProductIDGas1000 = "com.meltara.marine.gas1000";
	public static string kProductIDGas2000 = "com.meltara.marine.gas2000";
	public static string kProductIDGas5000 = "com.meltara.marine.gas5000";
	public static string kProductIDGas10000 = "com.meltara.marine.gas10000";
	public static string kProductIDGas50000 = "com.meltara.marine.gas50000";
	public static string kProductIDGas100000 = "com.meltara.marine.gas100000";
	public static string kProductIDPack1 = "com.meltara.marine.pack1";
	public static string kProductIDPack2 = "com.meltara.marine.pack2";
	public static string kProductIDPack3 = "com.meltara.marine.pack3";
	public static string kProductIDPack4 = "com.meltara.marine.pack4";
	public static string kProductIDSpeicial1 = "com.meltara.marine.speicial1";

	/// <summary>
	/// Holds whichever instance ran Awake last, because each Awake overwrites it.
	/// </summary>
	public static InAppPurchaser Instance;

	void Awake()
	{
		Instance = this;
		// Lets IAP records raised through Delegation reach OnIAP, which credits the rewards.
		Delegation.Get().OnIAP += OnIAP;
	}

	// Use this for initialization
	void Start ()
	{
		// Skips initialization when an earlier instance has already connected, since the
		// controller is static.
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	void OnEnable()
	{
		// Keeps this object alive across scene loads so the store listener and event subscription
		// persist.
		DontDestroyOnLoad(this.gameObject);
	}

	public void InitializePurchasing()
	{
		// Guards against registering the products and initializing Unity IAP a second time.
		if (IsInitialized())
		{
			return;
		}

		// StandardPurchasingModule picks the store for the current platform, and the builder
		// collects the product definitions passed to Initialize.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		/* 1 gas*/
		builder.AddProduct(kProductIDGas1000, ProductType.Consumable);
		builder.AddProduct(kProductIDGas2000, ProductType.Consumable);
		builder.AddProduct(kProductIDGas5000, ProductType.Consumable);
		builder.AddProduct(kProductIDGas10000, ProductType.Consumable);
		builder.AddProduct(kProductIDGas50000, ProductType.Consumable);
		builder.AddProduct(kProductIDGas100000, ProductType.Consumable);

		/* 2 pack */
		builder.AddProduct(kProductIDPack1, ProductType.Consumable);
		builder.AddProduct(kProductIDPack2, ProductType.Consumable);
		builder.AddProduct(kProductIDPack3, ProductType.Consumable);
		builder.AddProduct(kProductIDPack4, ProductType.Consumable);

		/* 3 special */
		builder.AddProduct(kProductIDSpeicial1, ProductType.Consumable);

		// Initialization is asynchronous and reports back through OnInitialized or
		// OnInitializeFailed. Until success arrives, IsInitialized stays false and every Buy call
		// does nothing.
		UnityPurchasing.Initialize(this, builder);
	}


	private bool IsInitialized()
	{
		// Both references are needed, and OnInitialized assigns them together.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	/// <summary>
	/// The argument must equal one of the exact amounts in the cases. For example, 3000 matches no
	/// case, and the call returns without buying anything.
	/// </summary>
	public void BuyProductGas(int quanty)
	{
		switch (quanty)
		{
			case 1000:
			BuyProductID(kProductIDGas1000);
			break;

			case 2000:
			BuyProductID(kProductIDGas2000);
			break;

			case 5000:
			BuyProductID(kProductIDGas5000);
			break;

			case 10000:
			BuyProductID(kProductIDGas10000);
			break;

			case 50000:
			BuyProductID(kProductIDGas50000);
			break;

			case 100000:
			BuyProductID(kProductIDGas100000);
			break;
		}
	}

	/// <summary>
	/// The argument is zero-based: 0 buys kProductIDPack1 and 3 buys kProductIDPack4. Any other
	/// value is ignored.
	/// </summary>
	public void BuyProductPack(int pack_type)
	{
		switch (pack_type)
		{
			case 0:
			BuyProductID(kProductIDPack1);
			break;

			case 1:
			BuyProductID(kProductIDPack2);
			break;

			case 2:
			BuyProductID(kProductIDPack3);
			break;

			case 3:
			BuyProductID(kProductIDPack4);
			break;
		}
	}

	/// <summary>
	/// Only 0 is recognized, and it maps to kProductIDSpeicial1.
	/// </summary>
	public void BuyProductSpecial(int special_type)
	{
		switch (special_type)
		{
			case 0:
			BuyProductID(kProductIDSpeicial1);
			break;
		}
	}

	/// <summary>
	/// Nothing happens if the store is not initialized, the ID is unknown to the store, or the
	/// product is unavailable. Otherwise the outcome arrives later through ProcessPurchase or
	/// OnPurchaseFailed.
	/// </summary>
	private void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
			{
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// A restore is requested only on the iPhone and macOS players. On other platforms, or before
	/// initialization, the method returns without acting.
	/// </summary>
	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			return;
		}

		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
		{
			IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result) =>
			{
				if (result)
				{
				}
			}
			);
		}
		else
		{
		}
	}

	/// <summary>
	/// Unity IAP calls this after a successful initialization. It stores the controller and
	/// extensions that IsInitialized and BuyProductID depend on.
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}

	/// <summary>
	/// Unity IAP calls this for each purchase it delivers. The product ID is compared ordinally
	/// against the constants. A matching branch builds an IAP record with the app tag, the ID, the
	/// platform receipt and fixed reward counts, then sends it to the same endpoint. An unmatched
	/// ID sends nothing. Complete is returned in every case, which tells Unity IAP the transaction
	/// is finished.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (String.Equals(args.purchasedProduct.definition.id, kProductIDGas1000, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			// Gas credited is the amount in the product name plus ten percent: 1000 gives 1100,
			// 2000 gives 2200, and so on up to 100000 giving 110000.
			tr.gas = 1100;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGas2000, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 2200;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGas5000, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 5500;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGas10000, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 11000;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGas50000, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 55000;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDGas100000, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 110000;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack1, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 0;
			tr.mineral = 0;
			// Packs grant no currency and set hero flags to 1 instead. Pack1 grants marine2 and
			// drone, pack2 marine2 and tank, pack3 drone, flag1 and flag2, and pack4 all five
			// heroes.
			tr.marine2 = 1;
			tr.tank = 0;
			tr.drone = 1;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack2, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 0;
			tr.mineral = 0;
			tr.marine2 = 1;
			tr.tank = 1;
			tr.drone = 0;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack3, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 0;
			tr.mineral = 0;
			tr.marine2 = 0;
			tr.tank = 0;
			tr.drone = 1;
			tr.flag1 = 1;
			tr.flag2 = 1;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDPack4, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			tr.gas = 0;
			tr.mineral = 0;
			tr.marine2 = 1;
			tr.tank = 1;
			tr.drone = 1;
			tr.flag1 = 1;
			tr.flag2 = 1;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSpeicial1, StringComparison.Ordinal))
		{
			IAP tr = new IAP();
			tr.app = "Mari";
			tr.productId = args.purchasedProduct.definition.id;
			tr.receipt = args.purchasedProduct.receipt;
			// The special product combines currency with heroes: 10000 gas, 100000000 mineral, and
			// marine2, tank and drone.
			tr.gas = 10000;
			tr.mineral = 100000000;
			tr.marine2 = 1;
			tr.tank = 1;
			tr.drone = 1;
			tr.flag1 = 0;
			tr.flag2 = 0;

			HttpProcess.Get().Request(tr, "https://iap.marine-game.example:843/api", true);
		}
		else
		{
		}

		return PurchaseProcessingResult.Complete;
	}

	/// <summary>
	/// Each hero flag equal to 1 either unlocks that hero or, if it is already owned, adds
	/// _REWARDIAP_GAS_HERO gas to reward. An unlock sets the LocalDB flag, loads the hero through
	/// GameManager and adds a JoinHero line to the message. A duplicate adds a HeroReward line
	/// instead. For example, pack2 when marine2 is owned and tank is not unlocks the tank and makes
	/// reward equal to hero_gas.
	/// </summary>
	void OnIAP(IAP tr)
	{
		int reward = 0;
		StringBuilder msg = new StringBuilder();

		// The hero checks run only when at least one hero flag is set, so gas-only records skip
		// them entirely.
		if (tr.marine2 == 1 || tr.tank == 1 || tr.drone == 1 || tr.flag1 == 1 || tr.flag2 == 1)
		{
			int hero_gas = LocalDB.Instance._REWARDIAP_GAS_HERO;

			if (tr.marine2 == 1)
			{
				if (LocalDB.Instance._HAS_MARINE2 == 0)
				{
					LocalDB.Instance._HAS_MARINE2 = 1;
					GameManager.Instance.LoadMarine2();

					msg.Append(string.Format(LeanLocalization.GetTranslationText("JoinHero"), LeanLocalization.GetTranslationText("Msg-Marine2"))).Append("\n");
				}
				else
				{
					reward += hero_gas;
					msg.Append(string.Format(LeanLocalization.GetTranslationText("HeroReward"), LeanLocalization.GetTranslationText("Msg-Marine2"), hero_gas)).Append("\n");
				}
			}
	
			if (tr.tank == 1)
			{
				if (LocalDB.Instance._HAS_TANK == 0)
				{
					LocalDB.Instance._HAS_TANK = 1;
					GameManager.Instance.LoadTank();

					msg.Append(string.Format(LeanLocalization.GetTranslationText("JoinHero"), LeanLocalization.GetTranslationText("Msg-Tank"))).Append("\n");
				}
				else
				{
					reward += hero_gas;
					msg.Append(string.Format(LeanLocalization.GetTranslationText("HeroReward"), LeanLocalization.GetTranslationText("Msg-Tank"), hero_gas)).Append("\n");
				}
			}

			if (tr.drone == 1)
			{
				if (LocalDB.Instance._HAS_DRONE == 0)
				{
					LocalDB.Instance._HAS_DRONE = 1;
					GameManager.Instance.LoadDrone();

					msg.Append(string.Format(LeanLocalization.GetTranslationText("JoinHero"), LeanLocalization.GetTranslationText("Msg-Drone"))).Append("\n");
				}
				else
				{
					reward += hero_gas;
					msg.Append(string.Format(LeanLocalization.GetTranslationText("HeroReward"), LeanLocalization.GetTranslationText("Msg-Drone"), hero_gas)).Append("\n");
				}
			}

			if (tr.flag1 == 1)
			{
				if (LocalDB.Instance._HAS_FLAG1 == 0)
				{
					LocalDB.Instance._HAS_FLAG1 = 1;
					GameManager.Instance.LoadFlag1();

					msg.Append(string.Format(LeanLocalization.GetTranslationText("JoinHero"), LeanLocalization.GetTranslationText("Msg-Flag1"))).Append("\n");
				}
				else
				{
					reward += hero_gas;
					msg.Append(string.Format(LeanLocalization.GetTranslationText("HeroReward"), LeanLocalization.GetTranslationText("Msg-Flag1"), hero_gas)).Append("\n");
				}
			}

			if (tr.flag2 == 1)
			{
				if (LocalDB.Instance._HAS_FLAG2 == 0)
				{
					LocalDB.Instance._HAS_FLAG2 = 1;
					GameManager.Instance.LoadFlag2();

					msg.Append(string.Format(LeanLocalization.GetTranslationText("JoinHero"), LeanLocalization.GetTranslationText("Msg-Flag2"))).Append("\n");
				}
				else
				{
					reward += hero_gas;
					msg.Append(string.Format(LeanLocalization.GetTranslationText("HeroReward"), LeanLocalization.GetTranslationText("Msg-Flag2"), hero_gas)).Append("\n");
				}
			}
		}
		
		// Gas is increased by the record's gas plus the duplicate-hero compensation. For pack2 in
		// the example above, that is 0 + hero_gas. The IapGasDone line reports only tr.gas,
		// because compensation already appears in the HeroReward lines.
		if (reward > 0 || tr.gas > 0 || tr.mineral > 0)
		{
			GameManager.Instance.IncreaseGas(tr.gas + reward);
			GameManager.Instance.IncreaseMineral(tr.mineral);
			UIManager.SendGameEvent("RefreshAsset");

			if (tr.gas > 0)
			{
				msg.Append(string.Format(LeanLocalization.GetTranslationText("IapGasDone"), tr.gas)).Append("\n");
			}

			if (tr.mineral > 0)
			{
				msg.Append(string.Format(LeanLocalization.GetTranslationText("IapMineralDone"), tr.mineral)).Append("\n");
			}

			
			UIManager.SendGameEvent("RefreshAsset");
		}

		// The message box is shown whatever was appended, one line per unlock, compensation or
		// currency grant.
		GlobalVariables.ShowMessageBox(msg.ToString());
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
	}
}
