/*
 * Connects the game to Unity IAP and turns completed store transactions into in-game rewards.
 * Start runs InitializePurchasing only while the static store controller is unset.
 * InitializePurchasing registers every product under a general id mapped to per-store ids, and
 * Unity IAP answers asynchronously through OnInitialized, which fills the two static references.
 * The public Buy methods all pass a general id to BuyProductID, which starts a purchase only after
 * both references are set. ProcessPurchase matches the delivered id, grants currency, characters
 * or flags, refreshes the shop through CheckButtons and saves, while CheckButtons reads those
 * flags to enable, disable and tick the shop entries.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using DG.Tweening;


/// <summary>
/// Acts as the store listener Unity IAP calls back into, so every purchase result, success or
/// failure, arrives on this component.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so it outlives this component. A second Purchaser created later (for example after a
    /// scene reload) sees it already set and skips re-initializing. It stays null until
    /// OnInitialized runs.
    /// </summary>
    private static IStoreController m_StoreController;
    /// <summary>
    /// Set together with the controller in OnInitialized. IsInitialized requires both, and
    /// RestorePurchases takes the Apple extension from it.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Assigned in Start after initialization is requested, so it is null until this component has
    /// started. ProcessPurchase reaches other systems through their own singletons rather than this
    /// one.
    /// </summary>
    public static Purchaser singleton;
    void Start()
    {
        // Hands this component to the menu data so shop code can call the Buy methods. This
        // happens before the initialization check, so the reference is updated even when the store
        // is already set up.
        DataMenu._purchaser = GetComponent<Purchaser>();
        

        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
        // If several Purchaser instances start, the last one to run Start becomes the singleton,
        // while the static store references stay shared by all of them.
        singleton = this;
    }


    /// <summary>
    /// Returns at once if already connected. Otherwise it builds a product catalogue and calls
    /// UnityPurchasing.Initialize. Nothing is available to buy until the OnInitialized callback
    /// fires, and a failure leaves the references null for good, because OnInitializeFailed does
    /// nothing.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProduct_smallCoins_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_smallCoins_AppleConsumable, AppleAppStore.Name },
                { kProduct_smallCoins_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_smallCoins_AmazonConsumable, AmazonApps.Name }
            }
        );

        // The general id here is the MIDDLEMONEY code. ProcessPurchase and BuyMiddleCoins use the
        // same field, so renaming its value changes all three places together.
        builder.AddProduct(kProduct_middlelCoins_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_middleCoins_AppleConsumable, AppleAppStore.Name },
                { kProduct_middleCoins_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_middleCoins_AmazonConsumable, AmazonApps.Name }
            }
        );

        // Each AddProduct call pairs a general id, which the rest of the class uses, with
        // store-specific ids. In this file the store-specific strings are identical across Apple,
        // Google Play and Amazon.
        builder.AddProduct(kProduct_bigCoins_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_bigCoins_AppleConsumable, AppleAppStore.Name },
                { kProduct_bigCoins_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_bigCoins_AmazonConsumable, AmazonApps.Name }
            }
        );

        //////////////////////////////////////////////////////////////////////////////////////

        builder.AddProduct(kProduct_smallGems_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_smallGems_AppleConsumable, AppleAppStore.Name },
                { kProduct_smallGems_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_smallGems_AmazonConsumable, AmazonApps.Name }
            }
        );

        // The gem products follow the coin pattern. Only the general id and the amount granted in
        // ProcessPurchase differ.
        builder.AddProduct(kProduct_middleGems_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_middleGems_AppleConsumable, AppleAppStore.Name },
                { kProduct_middleGems_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_middleGems_AmazonConsumable, AmazonApps.Name }
            }
        );

        // The general id is BIGGEMS. ProcessPurchase grants 5000 gems for it.
        builder.AddProduct(kProduct_bigGems_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_bigGems_AppleConsumable, AppleAppStore.Name },
                { kProduct_bigGems_AppleConsumable, GooglePlay.Name },
                { kProduct_bigGems_AmazonConsumable, AmazonApps.Name }
            }
        );

        //////////////////////////////////////////////////////////////////////////////////////


        builder.AddProduct(kProduct_StarterPack_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_StarterPack_AppleConsumable, AppleAppStore.Name },
                { kProduct_StarterPack_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_StarterPack_AmazonConsumable, AmazonApps.Name }
            }
        );

        // Like every product in this catalogue, it is registered as Consumable. Ownership of
        // one-time packs is therefore tracked by the game flags set in ProcessPurchase, not by the
        // store.
        builder.AddProduct(kProduct_AllCharacters_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_AllCharacters_AppleConsumable, AppleAppStore.Name },
                { kProduct_AllCharacters_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_AllCharacters_AmazonConsumable, AmazonApps.Name }
            }
        );


        //////////////////////////////////////////////////////////////////////////////////////

        builder.AddProduct(kProduct_StarterPack75_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_StarterPack75_AppleConsumable, AppleAppStore.Name },
                { kProduct_StarterPack75_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_StarterPack75_AmazonConsumable, AmazonApps.Name }
            }
        );

        // The PACKX2 product. Buying it sets the flag that CheckButtons uses to show the x2 badges
        // across the shop.
        builder.AddProduct(kProduct_x2Pack_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_x2Pack_AppleConsumable, AppleAppStore.Name },
                { kProduct_x2Pack_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_x2Pack_AmazonConsumable, AmazonApps.Name }
            }
        );

        // The ALWAYSCHECKPOINT product. Its handler in ProcessPurchase has extra challenge-mode UI
        // work.
        builder.AddProduct(kProduct_alwaysCheckPoint_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_alwaysCheckPoint_AppleConsumable, AppleAppStore.Name },
                { kProduct_alwaysCheckPoint_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_alwaysCheckPoint_AmazonConsumable, AmazonApps.Name }
            }
        );

        //////////////////////////////////////////////////////////////////////////////////////

        builder.AddProduct(kProduct_noAds_CODE, ProductType.Consumable, new IDs
            {
                { kProduct_noAds_AppleConsumable, AppleAppStore.Name },
                { kProduct_noAds_GooglePlayConsumable, GooglePlay.Name },
                { kProduct_noAds_AmazonConsumable, AmazonApps.Name }
            }
         );
        

        //////////////////////////////////////////////////////////////////////////////////////

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are needed: the controller for buying and the extension provider for
    /// restoring. They are set together in OnInitialized, so either both are null or both are set.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Every Buy method forwards a general id defined at the bottom of the class. The result
    /// arrives later in ProcessPurchase or OnPurchaseFailed, not as a return value.
    /// </summary>
    public void BuySmallCoins() {
        BuyProductID(kProduct_smallCoins_CODE);

    }

    /// <summary>
    /// Uses kProduct_middlelCoins_CODE, spelled with the extra "l", which is the same field
    /// registered in InitializePurchasing and matched in ProcessPurchase.
    /// </summary>
    public void BuyMiddleCoins()
    {
        BuyProductID(kProduct_middlelCoins_CODE);

    }

    /// <summary>
    /// Grants 50000 coins once ProcessPurchase receives the BIGMONEY id.
    /// </summary>
    public void BuyBigCoins()
    {
        BuyProductID(kProduct_bigCoins_CODE);

    }

    ///////////////////////////////////////////////////////////////////////////////////

    public void BuySmallGems()
    {
        // Leads to 100 gems in ProcessPurchase.
        BuyProductID(kProduct_smallGems_CODE);

    }

    public void BuyMiddleGems()
    {
        // Leads to 1000 gems in ProcessPurchase.
        BuyProductID(kProduct_middleGems_CODE);

    }

    public void BuyBigGems()
    {
        // Leads to 5000 gems in ProcessPurchase.
        BuyProductID(kProduct_bigGems_CODE);

    }


    ///////////////////////////////////////////////////////////////////////////////////

    public void BuyAllChars()
    {
        // Unlocks every character in ProcessPurchase and sets the all-characters flag that
        // CheckButtons reads.
        BuyProductID(kProduct_AllCharacters_CODE);
    }

    public void BuyStarterPack()
    {
        // The PACKSTARTER product. Its reward is the same as PACKSTARTER75, and both set one
        // shared starter flag.
        BuyProductID(kProduct_StarterPack_CODE);
    }

    public void BuyStarterPack75()
    {
        // The PACKSTARTER75 product. Its handler also hides the promo button.
        BuyProductID(kProduct_StarterPack75_CODE);

    }

    public void BuyX2Pack()
    {
        // Leads to the x2 flag and to GV._item2x being set to 2.
        BuyProductID(kProduct_x2Pack_CODE);

    }

    public void BuyAlwaysCheckpoint()
    {
        // Leads to the infinite-checkpoint flag. If a challenge is running, the current checkpoint
        // is also applied at once.
        BuyProductID(kProduct_alwaysCheckPoint_CODE);

    }

    public void BuyNoAds()
    {
        // NOADS is handled in ProcessPurchase by hiding the banner and storing a PlayerPrefs flag.
        BuyProductID(kProduct_noAds_CODE);
    }

    /// <summary>
    /// Does nothing visible when called before initialization, for an unknown id, or for a product
    /// the current store does not offer. Each case only writes a log line and no callback follows,
    /// so the UI gets no failure event in those cases.
    /// </summary>
    void BuyProductID(string productId)
    {
        // The try covers the lookup and InitiatePurchase, so an exception from the store layer is
        // logged instead of escaping into the calling UI handler.
        try
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    // product.definition.id is the general id (for example "SMALLMONEY"), not the
                    // store-specific one.
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                    // asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
                // retrying initialization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            // ... report any unexpected failure during the purchase.
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... stop restoring.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            {
                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Previously purchased products
                // are delivered through ProcessPurchase.
                apple.RestoreTransactions((result) =>
                {
                });
            }
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            return;
        }
    }


    //  
    // --- IStoreListener
    //
    //  Callback function when initialization success
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    //  Callback function when initialization fails
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    //  Callback Function: Success Purchase
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Ids are compared ordinally, so case must match the CODE field exactly. Each branch adds
        // a fixed amount: for example "SMALLMONEY" adds 1000 coins, "MIDDLEMONEY" 5000 and
        // "BIGMONEY" 50000.
        if (String.Equals(args.purchasedProduct.definition.id, kProduct_smallCoins_CODE, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Currency goes through GameManager's menu helpers rather than by writing a balance
            // field here.
            GameManager.addCoinsMenu(1000);

            SoundManager.singleton.playSfx("sfxPopAchatConfirmeCoins");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_middlelCoins_CODE, StringComparison.Ordinal))
        {
            // MIDDLEMONEY branch: 5000 coins, same sound as the other coin packs.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameManager.addCoinsMenu(5000);
            SoundManager.singleton.playSfx("sfxPopAchatConfirmeCoins");

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_bigCoins_CODE, StringComparison.Ordinal))
        {
            // BIGMONEY branch: 50000 coins.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameManager.addCoinsMenu(50000);
            SoundManager.singleton.playSfx("sfxPopAchatConfirmeCoins");

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_smallGems_CODE, StringComparison.Ordinal))
        {
            // Gem packs grant 100, 1000 and 5000 gems for SMALLGEMS, MIDDLEGEMS and BIGGEMS, and
            // all three play the gem confirmation sound.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameManager.addGemsMenu(100);
            SoundManager.singleton.playSfx("sfxPopAchatConfirmeGems");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_middleGems_CODE, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // MIDDLEGEMS branch: 1000 gems.
            GameManager.addGemsMenu(1000);
            SoundManager.singleton.playSfx("sfxPopAchatConfirmeGems");

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_bigGems_CODE, StringComparison.Ordinal))
        {
            // BIGGEMS branch: 5000 gems.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GameManager.addGemsMenu(5000);

            SoundManager.singleton.playSfx("sfxPopAchatConfirmeGems");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_AllCharacters_CODE, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Sets _unlocked on every entry in the character list. An empty list unlocks nothing,
            // but the pack flag below is still set.
            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                MCS._charactersData[i]._unlocked = true;
            }
            // CheckButtons reads this flag to disable the PACKALLCHARS shop entry and show its
            // tick.
            GV._boughtAllCharactersPack = true;
            CheckButtons();
            SoundManager.singleton.playSfx("sfxPopAchatPack");

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_StarterPack_CODE, StringComparison.Ordinal))
        {
            // Starter pack: 100000 coins, 10000 gems and three characters matched by exact display
            // name. A character whose name differs in any way stays locked.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            GameManager.addCoinsMenu(100000);
            GameManager.addGemsMenu(10000);

            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                // Compares against literal names, so renaming a character's _characterName data
                // breaks this unlock silently.
                if (MCS._charactersData[i]._characterName == "Cowboy Angelo" || MCS._charactersData[i]._characterName == "Magica Lola" || MCS._charactersData[i]._characterName == "Pirate Sherwood")
                {
                    MCS._charactersData[i]._unlocked = true;
                }
            }

            // The same flag is set by the PACKSTARTER75 branch. CheckButtons therefore marks both
            // starter entries as bought after either purchase.
            GV._boughtStarterPack = true;
            CheckButtons();
            SoundManager.singleton.playSfx("sfxPopAchatPack");

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_StarterPack75_CODE, StringComparison.Ordinal))
        {
            // Grants exactly what the PACKSTARTER branch grants. It differs only in hiding the
            // promo button at the end.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));


            GameManager.addCoinsMenu(100000);
            GameManager.addGemsMenu(10000);

            for (int i = 0; i < MCS._charactersData.Count; i++)
            {
                if (MCS._charactersData[i]._characterName == "Cowboy Angelo" || MCS._charactersData[i]._characterName == "Magica Lola" || MCS._charactersData[i]._characterName == "Pirate Sherwood")
                {
                    MCS._charactersData[i]._unlocked = true;
                }
            }

            GV._boughtStarterPack = true;
            CheckButtons();
            SoundManager.singleton.playSfx("sfxPopAchatPack");

            // Guarded because the promo button may not exist in the current scene.
            if(UIData.promoMMButton != null)
                UIData.promoMMButton.gameObject.SetActive(false);

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_x2Pack_CODE, StringComparison.Ordinal))
        {
            // Sets both the ownership flag and the multiplier to 2. CheckButtons then disables
            // PACKX2 and shows the x2 badge on starter and currency entries.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            GV._boughtPackX2 = true;
            GV._item2x = 2;
            CheckButtons();
            SoundManager.singleton.playSfx("sfxPopAchatPack");

        }
        else if (String.Equals(args.purchasedProduct.definition.id, kProduct_alwaysCheckPoint_CODE, StringComparison.Ordinal))
        {
            // The flag is always set. The block below runs only during a challenge, to apply a
            // checkpoint immediately.
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            GV._boughtInfiniteCheckpoints = true;

            if (ChunkChooser.singleton._isInChallenge)
            {
                // Saves a run ten below the current challenge run count. For example, a run count
                // of 45 stores 35.
                GV._challengeSavedRun = ChunkChooser.singleton._challengeRunCount - 10;
                UIData.cPcheckpointSprite.alpha = 1;
                UIData.cPcheckpointSprite.transform.localScale = Vector3.zero;
                UIData.cPcheckpointSprite.transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic);
                UIData.cPcheckpointSprite.transform.DOPunchRotation(Vector3.forward * 30, 2f, 5, 1f);
                // Picks the green checkpoint marker by (saved run - 10) / 10 in integer division.
                // For a saved run of 35 that is 25 / 10 = 2, so the marker goes at index 2, nudged
                // slightly up and left.
                UIData.cPcheckpointSprite.transform.position = BumpMenu._greenCheckpoints[(GV._challengeSavedRun - 10) / 10].transform.position + Vector3.up * .018f + Vector3.right * -0.018f;

                GV._boughtInfiniteCheckpoints = true;
                // The three checkpoint purchase options are disabled because the checkpoint is now
                // permanent.
                UIData.cPWatchAdButton.isEnabled = false;
                UIData.cPPayGemsButton.isEnabled = false;
                UIData.cPBuyForeverCheckPointButton.isEnabled = false;




                // Saves right away in challenge mode, independently of the doneOnceInLife save at
                // the end of the method.
                SaveManager.SaveGame();
            }
            CheckButtons();
            SoundManager.singleton.playSfx("sfxPopAchatPack");
        }
        else if(String.Equals(args.purchasedProduct.definition.id, kProduct_noAds_CODE, StringComparison.Ordinal))
        {
            // Unlike the other branches, this one writes no log line, calls no CheckButtons and
            // plays no sound. It persists its flag in PlayerPrefs and flushes that with
            // PlayerPrefs.Save.
            AdinCube.Banner.Hide();
            UIData.noAdsButton.gameObject.SetActive(false);

            PlayerPrefs.SetInt("noAds", 1);
            GV._noAds = true;
            PlayerPrefs.Save();
            // Called after the banner is hidden so the UI can reposition itself for the missing
            // banner.
            UIData.UnshiftUI();
        }
        else
        {
            // An unrecognized id grants nothing, yet execution still reaches the save check and
            // the Complete return below.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // The game is saved only once this GameManager flag is set. Otherwise rewards stay in
        // memory until a later save, except for the checkpoint and no-ads data saved above.
        if (GameManager.singleton.doneOnceInLife)
        {
            SaveManager.SaveGame();
        }
        // Returned for every id, including unrecognized ones, so Unity IAP treats each delivered
        // transaction as finished.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Empty: a cancelled or failed purchase gives the player no feedback from this class.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }

    /// <summary>
    /// Walks every shop item and finds its scene object by the name "&lt;_order&gt;
    /// &lt;_itemName&gt;". For example, order 3 and PACKX2 gives "3 PACKX2". GameObject.Find only
    /// returns active objects, so each matched item needs an active object with that exact name, or
    /// the GetComponent call throws.
    /// </summary>
    public void CheckButtons ()
    {
        for (int i = 0; i < ShopMenu._items.Count; i++)
        {
            // Owned: the button is disabled and the "Coche" sprite pops in. Not owned: the button
            // is enabled and Coche is hidden.
            if(ShopMenu._items[i]._itemName == "PACKX2")
            {
                if (GV._boughtPackX2)
                {
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = false;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        // The alpha == 0 check makes the pop-in animation play only on the first
                        // call after a purchase. A Coche that is already visible is left alone on
                        // later calls.
                        if (aux[j].name == "Coche" && aux[j].alpha == 0)
                        {
                            aux[j].transform.localScale = Vector3.zero;
                            aux[j].transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack);
                            aux[j].alpha = 1;
                        }

                    }
                }
                else
                {
                    // Resetting Coche to alpha 0 here is what lets the pop-in above run again if
                    // the flag is later set.
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = true;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        if (aux[j].name == "Coche")
                        {
                            aux[j].alpha = 0;
                        }

                    }
                }

            }

            // Keyed on the same starter flag as PACKSTARTER, so both entries always show the same
            // bought state.
            if (ShopMenu._items[i]._itemName == "PACKSTARTER75")
            {
                if (GV._boughtStarterPack)
                {
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = false;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        if (aux[j].name == "Coche" && aux[j].alpha == 0)
                        {
                            aux[j].transform.localScale = Vector3.zero;
                            aux[j].transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack);
                            aux[j].alpha = 1;
                        }

                        // The x2 badge is only ever switched on here, never off, in both the owned
                        // and not-owned paths.
                        if(aux[j].name == "x2Sprite" && GV._boughtPackX2)
                        {
                            aux[j].alpha = 1;
                        }
                    }
                }
                else
                {
                    // An unbought starter entry can still show the x2 badge if the x2 pack was
                    // bought.
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = true;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        if (aux[j].name == "Coche" )
                        {
                            aux[j].alpha = 0;
                        }
                        if (aux[j].name == "x2Sprite" && GV._boughtPackX2)
                        {
                            aux[j].alpha = 1;
                        }

                    }
                }

            }


            // Same logic as PACKSTARTER75, driven by the shared starter flag.
            if (ShopMenu._items[i]._itemName == "PACKSTARTER")
            {
                if (GV._boughtStarterPack)
                {
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = false;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        if (aux[j].name == "Coche" && aux[j].alpha == 0)
                        {
                            aux[j].transform.localScale = Vector3.zero;
                            aux[j].transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack);
                            aux[j].alpha = 1;
                        }

                        // Same x2 badge rule as the PACKSTARTER75 entry.
                        if (aux[j].name == "x2Sprite" && GV._boughtPackX2)
                        {
                            aux[j].alpha = 1;
                        }
                    }
                }
                else
                {
                    // The not-owned path re-enables the button but still applies the x2 badge
                    // rule.
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = true;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        if (aux[j].name == "Coche")
                        {
                            aux[j].alpha = 0;
                        }
                        if (aux[j].name == "x2Sprite" && GV._boughtPackX2)
                        {
                            aux[j].alpha = 1;
                        }

                    }
                }

            }

            // Only the all-characters flag matters here. Unlocking characters through a starter
            // pack does not tick this entry.
            if (ShopMenu._items[i]._itemName == "PACKALLCHARS")
            {
                if (GV._boughtAllCharactersPack)
                {
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = false;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        // Same first-time-only pop-in guard as the other packs.
                        if (aux[j].name == "Coche" && aux[j].alpha == 0)
                        {
                            aux[j].transform.localScale = Vector3.zero;
                            aux[j].transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack);
                            aux[j].alpha = 1;
                        }

                    }
                }
                else
                {
                    // Not owned: re-enabled, with Coche hidden.
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = true;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        if (aux[j].name == "Coche")
                        {
                            aux[j].alpha = 0;
                        }

                    }
                }

            }

            // Follows GV._boughtInfiniteCheckpoints, which the ALWAYSCHECKPOINT purchase sets both
            // inside and outside challenge mode.
            if (ShopMenu._items[i]._itemName == "ALWAYSCHECKPOINT")
            {
                if (GV._boughtInfiniteCheckpoints)
                {
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = false;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {
                        // Pop-in only while Coche is still hidden.
                        if (aux[j].name == "Coche" && aux[j].alpha == 0)
                        {
                            aux[j].transform.localScale = Vector3.zero;
                            aux[j].transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack);
                            aux[j].alpha = 1;
                        }

                    }
                }
                else
                {
                    // Not owned: the button is enabled and the tick is cleared.
                    GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>().isEnabled = true;
                    UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                    for (int j = 0; j < aux.Length; j++)
                    {

                        if (aux[j].name == "Coche")
                        {
                            aux[j].alpha = 0;
                        }

                    }
                }

            }
          

            // Currency entries are never disabled, because they can be bought repeatedly. Only
            // their x2 badge is updated, and NOADS has no branch in this loop.
            if (ShopMenu._items[i]._itemName == "BIGGEMS" || ShopMenu._items[i]._itemName == "MIDDLEGEMS" || ShopMenu._items[i]._itemName == "SMALLGEMS"
                ||
                ShopMenu._items[i]._itemName == "BIGMONEY" || ShopMenu._items[i]._itemName == "MIDDLEMONEY" || ShopMenu._items[i]._itemName == "SMALLMONEY")
            {
                // Same name lookup as above, so every currency item in ShopMenu._items needs a
                // matching active scene object.
                UISprite[] aux = GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponentsInChildren<UISprite>();
                for (int j = 0; j < aux.Length; j++)
                {
                    // Shown once the x2 pack is owned. Nothing here hides it again.
                    if (aux[j].name == "x2Sprite" && GV._boughtPackX2)
                    {
                        aux[j].alpha = 1;
                    }

                }
            }


        }
    }
    /////////////////////////////////////////////////////////////////////////////////////
    // store id mapping
    //google
    private static string kProduct_smallCoins_CODE = "SMALLMONEY";
    /// <summary>
    /// The CODE value above (for example "SMALLMONEY") is the general id used in code and matches
    /// the literal item names compared in CheckButtons. The store-specific ids below are the
    /// strings each storefront knows the product by.
    /// </summary>
    private static string kProduct_smallCoins_GooglePlayConsumable = "small_coins";
    //apple
    private static string kProduct_smallCoins_AppleConsumable = "small_coins";
    //amazon
    private static string kProduct_smallCoins_AmazonConsumable = "small_coins";


    //google
    private static string kProduct_middlelCoins_CODE = "MIDDLEMONEY";
    /// <summary>
    /// Store ids for the MIDDLEMONEY general id. All three stores share one string.
    /// </summary>
    private static string kProduct_middleCoins_GooglePlayConsumable = "middle_coins";
    //apple
    private static string kProduct_middleCoins_AppleConsumable = "middle_coins";
    //amazon
    private static string kProduct_middleCoins_AmazonConsumable = "middle_coins";


    //google
    private static string kProduct_bigCoins_CODE = "BIGMONEY";
    /// <summary>
    /// Store ids for BIGMONEY.
    /// </summary>
    private static string kProduct_bigCoins_GooglePlayConsumable = "big_coins";
    //apple
    private static string kProduct_bigCoins_AppleConsumable = "big_coins";
    //amazon
    private static string kProduct_bigCoins_AmazonConsumable = "big_coins";


    //google
    private static string kProduct_smallGems_CODE = "SMALLGEMS";
    /// <summary>
    /// Store ids for SMALLGEMS.
    /// </summary>
    private static string kProduct_smallGems_GooglePlayConsumable = "small_gems";
    //apple
    private static string kProduct_smallGems_AppleConsumable = "small_gems";
    //amazon
    private static string kProduct_smallGems_AmazonConsumable = "small_gems";


    //google
    private static string kProduct_middleGems_CODE = "MIDDLEGEMS";
    /// <summary>
    /// Store ids for MIDDLEGEMS.
    /// </summary>
    private static string kProduct_middleGems_GooglePlayConsumable = "middle_gems";
    //apple
    private static string kProduct_middleGems_AppleConsumable = "middle_gems";
    //amazon
    private static string kProduct_middleGems_AmazonConsumable = "middle_gems";


    //google
    private static string kProduct_bigGems_CODE = "BIGGEMS";
    /// <summary>
    /// Store ids for BIGGEMS.
    /// </summary>
    private static string kProduct_bigGems_GooglePlayConsumable = "big_gems";
    //apple
    private static string kProduct_bigGems_AppleConsumable = "big_gems";
    //amazon
    private static string kProduct_bigGems_AmazonConsumable = "big_gems";

    //google
    private static string kProduct_AllCharacters_CODE = "PACKALLCHARS";
    /// <summary>
    /// Store ids for PACKALLCHARS.
    /// </summary>
    private static string kProduct_AllCharacters_GooglePlayConsumable = "pack_allchars";
    //apple
    private static string kProduct_AllCharacters_AppleConsumable = "pack_allchars";
    //amazon
    private static string kProduct_AllCharacters_AmazonConsumable = "pack_allchars";

    //google
    private static string kProduct_StarterPack_CODE = "PACKSTARTER";
    /// <summary>
    /// Store ids for PACKSTARTER. They are distinct from the PACKSTARTER75 ids, so the stores see
    /// them as separate products even though the rewards match.
    /// </summary>
    private static string kProduct_StarterPack_GooglePlayConsumable = "pack_starter";
    //apple
    private static string kProduct_StarterPack_AppleConsumable = "pack_starter";
    //amazon
    private static string kProduct_StarterPack_AmazonConsumable = "pack_starter";

    //google
    private static string kProduct_StarterPack75_CODE = "PACKSTARTER75";
    /// <summary>
    /// Store ids for PACKSTARTER75.
    /// </summary>
    private static string kProduct_StarterPack75_GooglePlayConsumable = "pack_starter75";
    //apple
    private static string kProduct_StarterPack75_AppleConsumable = "pack_starter75";
    //amazon
    private static string kProduct_StarterPack75_AmazonConsumable = "pack_starter75";

    //google
    private static string kProduct_x2Pack_CODE = "PACKX2";
    /// <summary>
    /// Store ids for PACKX2.
    /// </summary>
    private static string kProduct_x2Pack_GooglePlayConsumable = "pack_x2";
    //apple
    private static string kProduct_x2Pack_AppleConsumable = "pack_x2";
    //amazon
    private static string kProduct_x2Pack_AmazonConsumable = "pack_x2";


    //google
    private static string kProduct_alwaysCheckPoint_CODE = "ALWAYSCHECKPOINT";
    /// <summary>
    /// Store ids for ALWAYSCHECKPOINT.
    /// </summary>
    private static string kProduct_alwaysCheckPoint_GooglePlayConsumable = "infinite_checkpoints";
    //apple
    private static string kProduct_alwaysCheckPoint_AppleConsumable = "infinite_checkpoints";
    //amazon
    private static string kProduct_alwaysCheckPoint_AmazonConsumable = "infinite_checkpoints";

    //google
    private static string kProduct_noAds_CODE = "NOADS";
    /// <summary>
    /// Store ids for NOADS. No shop item named NOADS is handled in CheckButtons. Its button is
    /// hidden directly in ProcessPurchase instead.
    /// </summary>
    private static string kProduct_noAds_GooglePlayConsumable = "noads";
    //apple
    private static string kProduct_noAds_AppleConsumable = "noads";
    //amazon
    private static string kProduct_noAds_AmazonConsumable = "noads";


}
