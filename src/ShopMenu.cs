/*
 * Builds and runs an in-game shop screen: on Start it wires the tab buttons, fills a shared static
 * catalog of eleven items and creates one buy button per item under the tab grid that matches its
 * category. Buttons are named "<order> <itemName>". The static Open and OpenShopGems methods find
 * them by that name with GameObject.Find to enable or disable them and show or hide their marker
 * sprites. BuyItem strips the four-character order prefix from the clicked button's name to pick a
 * purchase call on DataMenu._purchaser. The tab methods cross-fade the four category panels, move
 * the arrow and rescale the tab buttons, all through DOTween.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;
using UnityEngine;

/// <summary>
/// Public static members work on shared state, so they can be called without the instance, but they
/// need Start to have built the buttons first.
/// </summary>
public class ShopMenu : MonoBehaviour
{
	/// <summary>
	/// Singleton pattern
	/// </summary>
	public static ShopMenu singleton;

    /// <summary>
    /// The catalog is static and shared by every ShopMenu. Start appends to it, and
    /// InstantiateButtons, Open, OpenShopGems and BuyItem all read it by index or by button name.
    /// </summary>
    public static List<ItemsShop> _items = new List<ItemsShop>();

    /// <summary>
    /// Category that decides which tab grid holds an item's button. GEMS and COINS both go into the
    /// gems grid.
    /// </summary>
    public enum Type
    {
        PROMO,
        GEMS,
        PACKS,
        OTHERS,
        COINS
    }

    /// <summary>
    /// One catalog entry. _itemName plus _order gives the button's GameObject name, _contenuName
    /// names the content prefab under Resources/UI_Buttons, and _size sets the slot size and grid
    /// spacing.
    /// </summary>
    [Serializable]
    public class ItemsShop
    {
        public string _itemName;
        public string _contenuName;
        public Type _type;
        public string _price;
        public string _priceIOS;
        /// <summary>
        /// Slot size in UI units: x is the width and y is the height of the button sprite and its
        /// collider.
        /// </summary>
        public Vector2 _size;
        /// <summary>
        /// Must be exactly four characters, because BuyItem drops the first five characters (order
        /// plus space) of the button name. It only has to be unique together with _itemName, so
        /// "0000" appears in several categories.
        /// </summary>
        public string _order;
        public int _revenueAmount;

        public ItemsShop(string itemName, string contenuName, Type type, string price, string priceIOS, Vector2 size, string order, int revenueAmount)
        {
            this._itemName = itemName;
            this._contenuName = contenuName;
            this._type = type;
            this._price = price;
            this._priceIOS = priceIOS;
            this._size = size;
            this._order = order;
            this._revenueAmount = revenueAmount;
        }
    }

    /// <summary>
    /// Holds each delegate only while it is added. Reassigning it afterwards does not affect
    /// delegates already stored in the onClick lists.
    /// </summary>
    EventDelegate ed;

    // Use this for initialization
    void Start()
    {
        // NGUI EventDelegate looks the method up by its name string, so renaming Home, OpenPromo,
        // OpenGems, OpenPacks or OpenOther leaves these buttons calling nothing.
        ed = new EventDelegate(MenuManager.singleton, "Home");
        UIData.backToMainMenuButton.onClick.Add(ed);

        ed = new EventDelegate(GetComponent<ShopMenu>(), "OpenPromo");
        UIData.promoButton.onClick.Add(ed);

        ed = new EventDelegate(GetComponent<ShopMenu>(), "OpenGems");
        UIData.gemsButton.onClick.Add(ed);

        ed = new EventDelegate(GetComponent<ShopMenu>(), "OpenPacks");
        UIData.packsButton.onClick.Add(ed);

        ed = new EventDelegate(GetComponent<ShopMenu>(), "OpenOther");
        UIData.otherButton.onClick.Add(ed);


        // The catalog must be filled before InstantiateButtons runs, because that method creates
        // one button per entry in list order.
        _items.Add(new ItemsShop("SMALLMONEY", "SmallMoneyObj", Type.COINS, "0.59 $", "0.99 $", new Vector2(404, 340), "0000", 1000));
        _items.Add(new ItemsShop("MIDDLEMONEY", "MiddleMoneyObj", Type.COINS, "2.99 $", "2.99 $", new Vector2(404, 340), "0002", 5000));
        _items.Add(new ItemsShop("BIGMONEY", "BigMoneyObj", Type.COINS, "9.99 $", "8.99 $", new Vector2(404, 340), "0004", 50000));
        _items.Add(new ItemsShop("SMALLGEMS", "SmallGemsObj", Type.GEMS, "0.99 $", "0.99 $", new Vector2(404, 340), "0001", 100));
        _items.Add(new ItemsShop("MIDDLEGEMS", "MiddleGemsObj", Type.GEMS, "5.99 $", "4.99 $", new Vector2(404, 340), "0003", 1000));
        _items.Add(new ItemsShop("BIGGEMS", "BigGemsObj", Type.GEMS, "10.99 $", "9.99 $", new Vector2(404, 340), "0005", 5000));
        _items.Add(new ItemsShop("PACKALLCHARS", "PackAllCharsObj", Type.PACKS, "25.99 $", "25.99 $", new Vector2(848, 404), "0000", 0));
        _items.Add(new ItemsShop("PACKSTARTER", "PackStarterObj", Type.PACKS, "35.99 $", "29.99 $", new Vector2(848, 404), "0001", 0));
        _items.Add(new ItemsShop("PACKSTARTER75", "PackStarterPromoObj", Type.PROMO, "3.99 $", "3.99 $", new Vector2(848, 404), "0002", 0));
        _items.Add(new ItemsShop("PACKX2", "PackX2Obj", Type.OTHERS, "10.45 $", "10.99 $", new Vector2(848, 404), "0000", 0));
        _items.Add(new ItemsShop("ALWAYSCHECKPOINT", "alwaysCheckpointsObj", Type.OTHERS, "0.99 $", "0.99 $", new Vector2(848, 404), "0001", 0));

        // Buttons exist only after this call. Open, OpenShopGems and BuyItem depend on them being
        // present in the scene under their composed names.
        InstantiateButtons();

        // Assigned last, so ShopMenu.singleton stays null until this Start has finished building
        // the shop.
        singleton = this;
    }

    void Update()
    {
        // The check needs alpha to be exactly 1. Open and OpenShopGems set it to 1 at once, and
        // the Close fade drops it below 1 on its first step, so these values are held only while
        // the shop is fully shown.
        if (UIData.shopPanel.alpha == 1)
        {
            Bump.timer = 0;
            DP._tmpBump2 = DP._bumpTimeInAir + 1;
            BumpMenu.lastINT = 6;
        }
    }

    /// <summary>
    /// Acts only when entry i has the given name; otherwise it does nothing. When condition is
    /// true, for example the item is already owned, the button is disabled; when it is false, the
    /// button is re-enabled. The lookup name is built the same way as in InstantiateButtons.
    /// </summary>
    static void EnableOrDisableButton(int i, string nameOfItem, bool condition)
    {
        if (ShopMenu._items[i]._itemName == nameOfItem)
        {
            if (condition)
            {
                (GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>()).isEnabled = false;
            }
            else
            {
                (GameObject.Find(ShopMenu._items[i]._order + " " + ShopMenu._items[i]._itemName).GetComponent<UIButton>()).isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Opens the shop on the promo tab.
    /// </summary>
    public static void Init()
    {
        Open();
    }

    /// <summary>
    /// Shows the shop directly on the gems tab. Unlike Open, it only toggles the one-time purchase
    /// buttons and does not touch their "Coche" or "x2Sprite" markers.
    /// </summary>
    public static void OpenShopGems()
    {
        UIData.shopPanel.alpha = 1;
        // SetUpdate(true) makes these fades ignore Time.timeScale, so they still run if the game
        // is paused. The promo panel fades out over 0.35 s, while the other panels take 0.25 s.
        DOTween.To(() => UIData.promoButtonsPanel.alpha, x => UIData.promoButtonsPanel.alpha = x, 0, 0.35f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        DOTween.To(() => UIData.gemsButtonsPanel.alpha, x => UIData.gemsButtonsPanel.alpha = x, 1, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.packsButtonsPanel.alpha, x => UIData.packsButtonsPanel.alpha = x, 0, 0.25f)
           .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.otherButtonsPanel.alpha, x => UIData.otherButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        // The arrow is placed immediately, 80 units below the gems tab, instead of being tweened
        // as in OpenGems.
        UIData.arrowSprite.transform.localPosition = UIData.gemsButton.transform.localPosition + Vector3.down * 80;
        UIData.gemsButton.transform.DOScale(1.15f, 0.25f).SetEase(Ease.OutExpo);

        // Blur on the main camera is switched on here. Close does not switch it off.
        Camera.main.GetComponent<Blur>().enabled = true;

        // Each of the five calls returns early unless its name matches, so each owned one-time
        // item is disabled by exactly one call. Both starter packs depend on the same
        // _boughtStarterPack flag.
        for (int i = 0; i < _items.Count; i++)
        {
            EnableOrDisableButton(i, "ALWAYSCHECKPOINT", GV._boughtInfiniteCheckpoints);
            EnableOrDisableButton(i, "PACKX2", GV._boughtPackX2);
            EnableOrDisableButton(i, "PACKSTARTER75", GV._boughtStarterPack);
            EnableOrDisableButton(i, "PACKSTARTER", GV._boughtStarterPack);
            EnableOrDisableButton(i, "PACKALLCHARS", GV._boughtAllCharactersPack);
        }
    }

    /// <summary>
    /// Shows the shop on the promo tab and syncs every button with the saved purchase flags. If a
    /// button is missing or inactive, GameObject.Find returns null and the following GetComponent
    /// call throws.
    /// </summary>
    public static void Open()
    {
        // Setting the alpha to 1 immediately lets Update's check pass on the next frame, while the
        // tab panels are still fading.
        UIData.shopPanel.alpha = 1;
        DOTween.To(() => UIData.promoButtonsPanel.alpha, x => UIData.promoButtonsPanel.alpha = x, 1, 0.35f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        DOTween.To(() => UIData.gemsButtonsPanel.alpha, x => UIData.gemsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.packsButtonsPanel.alpha, x => UIData.packsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.otherButtonsPanel.alpha, x => UIData.otherButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        UIData.arrowSprite.transform.localPosition = UIData.promoButton.transform.localPosition + Vector3.down * 80;
        UIData.promoButton.transform.DOScale(1.15f, 0.25f).SetEase(Ease.OutExpo);

        Camera.main.GetComponent<Blur>().enabled = true;

        // Each item matches at most one name test below. Items that match none are left untouched.
        for (int i = 0; i < _items.Count; i++)
        {   
            // For each owned one-time item the button is disabled and its child sprite named
            // "Coche" is shown at alpha 1. When the item is not owned, the button is enabled and
            // the sprite is hidden at alpha 0.
            if (_items[i]._itemName == "ALWAYSCHECKPOINT")
            {
                if (GV._boughtInfiniteCheckpoints)
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = false;

                    // GetComponentsInChildren also returns the root's own UISprite, so the name
                    // check is what limits the change to the marker sprite.
                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 1;
                        }
                    }
                }
				else {
					(GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = true;

					foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
					{
						if (coche.name == "Coche")
						{
							coche.alpha = 0;
						}
					}
				}
            }

            if (_items[i]._itemName == "PACKX2")
            {
                if (GV._boughtPackX2)
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = false;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 1;
                        }
                    }
                }
                else
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = true;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 0;
                        }
                    }
                }
            }

            // The discounted starter pack shares _boughtStarterPack with PACKSTARTER, so buying
            // either one disables both buttons.
            if (_items[i]._itemName == "PACKSTARTER75")
            {
                if (GV._boughtStarterPack)
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = false;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 1;
                        }
                        // This loop only ever raises x2Sprite to alpha 1 when PACKX2 is owned. It
                        // never lowers it, so once shown it stays visible for later calls.
                        if (coche.name == "x2Sprite" && GV._boughtPackX2)
                        {
                            coche.alpha = 1;
                        }
                    }
                }
                else
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = true;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 0;
                        }
                        if (coche.name == "x2Sprite" && GV._boughtPackX2)
                        {
                            coche.alpha = 1;
                        }
                    }
                }
            }

            if (_items[i]._itemName == "PACKSTARTER")
            {
                if (GV._boughtStarterPack)
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = false;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 1;
                        }
                        if (coche.name == "x2Sprite" && GV._boughtPackX2)
                        {
                            coche.alpha = 1;
                        }
                    }
                }
                else
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = true;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 0;
                        }

                        if (coche.name == "x2Sprite" && GV._boughtPackX2)
                        {
                            coche.alpha = 1;
                        }
                    }
                }
            }

            if (_items[i]._itemName == "PACKALLCHARS")
            {
                if (GV._boughtAllCharactersPack)
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = false;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 1;
                        }
                    }
                }
                else
                {
                    (GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponent<UIButton>()).isEnabled = true;

                    foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                    {
                        if (coche.name == "Coche")
                        {
                            coche.alpha = 0;
                        }
                    }
                }
            }

            // Coin and gem items have no owned state here. They only get the x2Sprite marker once
            // PACKX2 is owned.
            if (_items[i]._itemName == "BIGGEMS" || _items[i]._itemName == "MIDDLEGEMS" || _items[i]._itemName == "SMALLGEMS" ||
                _items[i]._itemName == "BIGMONEY" || _items[i]._itemName == "MIDDLEMONEY" || _items[i]._itemName == "SMALLMONEY")
            {
                foreach (var coche in GameObject.Find(_items[i]._order + " " + _items[i]._itemName).GetComponentsInChildren<UISprite>())
                {
                    if (coche.name == "x2Sprite" && GV._boughtPackX2)
                    {
                        coche.alpha = 1;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Fades only the main shop panel to 0 over 0.25 s, ignoring timeScale. The tab panels, blur
    /// and button states are left as they are.
    /// </summary>
    public static void Close()
    {
        DOTween.To(() => UIData.shopPanel.alpha, x => UIData.shopPanel.alpha = x, 0, 0.25f)
           .SetEase(Ease.OutSine).SetUpdate(true);
    }

    List<GameObject> _promoButtons = new List<GameObject>();

    /// <summary>
    /// Creates one button per catalog entry from the ButtonBuyShop prefab, sizes it, fills it with
    /// the item's content prefab and parents it to its category grid. It then enables the four
    /// grids and resets their scroll views so the new children are laid out.
    /// </summary>
    public void InstantiateButtons()
    {
        for (int j = 0; j < _items.Count; j++)
        {
            // Resources.Load returns null if the prefab is missing under Resources/UI_Buttons, and
            // Instantiate then fails, so the prefab name must match the assets.
            GameObject temp = Instantiate(Resources.Load("UI_Buttons/" + "ButtonBuyShop", typeof(GameObject))) as GameObject;
            temp.transform.localScale = Vector3.one;
            // This composed name, for example "0004 BIGMONEY", is the only link between a button
            // and its catalog entry for Open, OpenShopGems and BuyItem.
            temp.name = _items[j]._order + " " + _items[j]._itemName;

            //Slot size
            temp.transform.GetComponent<UISprite>().height = (int)_items[j]._size.y;
            temp.transform.GetComponent<UISprite>().width = (int)_items[j]._size.x;
            // The collider is sized like the sprite so the clickable area matches the visible
            // slot. Its depth of 0 keeps the collider flat.
            temp.transform.GetComponent<BoxCollider>().size = new Vector3((int)_items[j]._size.x, (int)_items[j]._size.y, 0);

            //Change price label position
            temp.transform.FindChild("PriceLabel").transform.localPosition = new Vector3(0, -((int)_items[j]._size.y / 2) + 42, 0);

            //Always check order when buying an item!!!
            EventDelegate ed = new EventDelegate(GetComponent<ShopMenu>(), "BuyItem");
            temp.GetComponent<UIButton>().onClick.Add(ed);

            // The price label above was placed 42 units above the bottom edge. For a 340 high slot
            // that is -(340/2)+42 = -128, and for a 404 high slot it is -160. The label shows
            // _price.
            temp.transform.FindChild("PriceLabel").GetComponent<UILabel>().text = _items[j]._price;
            // The content prefab is loaded by _contenuName and parented under the button's
            // "Contenu" child. Its scale and position are reset so it sits centred at the button's
            // scale.
            GameObject a = Instantiate(Resources.Load("UI_Buttons/" + _items[j]._contenuName, typeof(GameObject))) as GameObject;
            a.transform.parent = temp.transform.FindChild("Contenu").transform;
            a.transform.localScale = Vector3.one;
            a.transform.localPosition = Vector3.zero;

            // Setting transform.parent keeps the world transform, so the local scale and position
            // are reset after reparenting to let the grid place the button.
            if (_items[j]._type == ShopMenu.Type.PROMO)
            {
                temp.transform.parent = UIData.promoUIGrid.transform;
                temp.transform.localScale = Vector3.one;
                temp.transform.localPosition = Vector3.zero;
                // Cell height is the slot height plus 50, for example 340 + 50 = 390. Each item of
                // a category rewrites it, so the last item of that category sets the spacing.
                UIData.promoUIGrid.cellHeight = _items[j]._size.y + 50;
            }

            if (_items[j]._type == ShopMenu.Type.GEMS || _items[j]._type == ShopMenu.Type.COINS)
            {
                temp.transform.parent = UIData.gemsUIGrid.transform;
                temp.transform.localScale = Vector3.one;
                temp.transform.localPosition = Vector3.zero;
                UIData.gemsUIGrid.cellHeight = _items[j]._size.y + 50;
                // Only the gems grid sets a width: 404 + 40 = 444 for the coin and gem slots.
                UIData.gemsUIGrid.cellWidth = _items[j]._size.x + 40;
            }

            if (_items[j]._type == ShopMenu.Type.PACKS)
            {
                temp.transform.parent = UIData.packsUIGrid.transform;
                temp.transform.localScale = Vector3.one;
                temp.transform.localPosition = Vector3.zero;
                UIData.packsUIGrid.cellHeight = _items[j]._size.y + 50;
            }

            if (_items[j]._type == ShopMenu.Type.OTHERS)
            {          
                temp.transform.parent = UIData.otherUIGrid.transform;
                temp.transform.localScale = Vector3.one;
                temp.transform.localPosition = Vector3.zero;
                UIData.otherUIGrid.cellHeight = _items[j]._size.y + 50;
            }
        }

        // Grids are enabled after all children are attached so the next layout pass includes every
        // button. ResetPosition then scrolls each view back to its start.
        UIData.promoUIGrid.enabled = true;
        UIData.promoScrollView.ResetPosition();

        UIData.gemsUIGrid.enabled = true;
        UIData.gemsScrollView.ResetPosition();

        UIData.packsUIGrid.enabled = true;
        UIData.packsScrollView.ResetPosition();

        UIData.otherUIGrid.enabled = true;
        UIData.otherScrollView.ResetPosition();
    }

    /// <summary>
    /// The _button argument is not read. The item comes from NGUI's UIButton.current, the button
    /// whose click is being handled. The sound plays before the name is checked, so a name with no
    /// matching case still plays it but buys nothing.
    /// </summary>
    public void BuyItem(String _button)
    {
        SoundManager.singleton.playSfx("sfxShopItem");

        // Holds the clicked button's GameObject name, for example "0002 MIDDLEMONEY".
        string i = UIButton.current.transform.name;

        // Substring(5) removes the four-character order and the space, so "0002 MIDDLEMONEY"
        // becomes "MIDDLEMONEY". A name shorter than five characters makes Substring throw.
        switch (i.Substring(5))
        {
            // Coins
            case "SMALLMONEY":
                DataMenu._purchaser.BuySmallCoins();
                break;

            case "MIDDLEMONEY":
                DataMenu._purchaser.BuyMiddleCoins();
                break;

            case "BIGMONEY":
                DataMenu._purchaser.BuyBigCoins();
                break;

            // Gems
            case "SMALLGEMS":
                DataMenu._purchaser.BuySmallGems();
                break;

            case "MIDDLEGEMS":
                DataMenu._purchaser.BuyMiddleGems();
                break;

            case "BIGGEMS":
                DataMenu._purchaser.BuyBigGems();
                break;

            // Packs
            case "PACKALLCHARS":
                DataMenu._purchaser.BuyAllChars();
                break;

            case "PACKSTARTER":
                DataMenu._purchaser.BuyStarterPack();
                break;

            case "PACKSTARTER75":
                DataMenu._purchaser.BuyStarterPack75();
                break;

            // Other
            case "PACKX2":
                DataMenu._purchaser.BuyX2Pack();
                break;

            case "ALWAYSCHECKPOINT":
                DataMenu._purchaser.BuyAlwaysCheckpoint();
                break;
        }
    }

    /// <summary>
    /// Fades the promo panel in and the other three panels out over 0.25 s, slides the arrow under
    /// the promo tab and enlarges that tab. OpenGems, OpenOther and OpenPacks repeat this pattern
    /// for their own panel, grid and tab.
    /// </summary>
    public void OpenPromo()
    {
        DOTween.To(() => UIData.promoButtonsPanel.alpha, x => UIData.promoButtonsPanel.alpha = x, 1, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        DOTween.To(() => UIData.gemsButtonsPanel.alpha, x => UIData.gemsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.packsButtonsPanel.alpha, x => UIData.packsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.otherButtonsPanel.alpha, x => UIData.otherButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        // The arrow always ends 80 units below the selected tab's local position, and it moves
        // there over 0.25 s.
        UIData.arrowSprite.transform.DOLocalMove(UIData.promoButton.transform.localPosition + Vector3.down * 80, 0.25f)
            .SetEase(Ease.OutExpo).SetUpdate(true);

        UIData.promoUIGrid.enabled = true;
        UIData.promoScrollView.ResetPosition();

        // Only the selected tab grows to 1.15 and the rest return to 1. These scale tweens do not
        // call SetUpdate(true), so they run on scaled time, unlike the fades.
        UIData.promoButton.transform.DOScale(1.15f, 0.25f).SetEase(Ease.OutExpo);
        UIData.gemsButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.otherButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.packsButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);

        SoundManager.singleton.playSfx("sfxShopOnglet");
    }

    /// <summary>
    /// Same tab switch for the gems grid, which also holds the coin items.
    /// </summary>
    public void OpenGems()
    {
        DOTween.To(() => UIData.promoButtonsPanel.alpha, x => UIData.promoButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        DOTween.To(() => UIData.gemsButtonsPanel.alpha, x => UIData.gemsButtonsPanel.alpha = x, 1, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.packsButtonsPanel.alpha, x => UIData.packsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.otherButtonsPanel.alpha, x => UIData.otherButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        UIData.arrowSprite.transform.DOLocalMove(UIData.gemsButton.transform.localPosition + Vector3.down * 80, 0.25f)
            .SetEase(Ease.OutExpo).SetUpdate(true);

        UIData.gemsUIGrid.enabled = true;
        UIData.gemsScrollView.ResetPosition();

        UIData.gemsButton.transform.DOScale(1.15f, 0.25f).SetEase(Ease.OutExpo);
        UIData.promoButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.otherButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.packsButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);

        SoundManager.singleton.playSfx("sfxShopOnglet");
    }

    /// <summary>
    /// Same tab switch for the "other" category grid.
    /// </summary>
    public void OpenOther()
    {
        DOTween.To(() => UIData.promoButtonsPanel.alpha, x => UIData.promoButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        DOTween.To(() => UIData.gemsButtonsPanel.alpha, x => UIData.gemsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.packsButtonsPanel.alpha, x => UIData.packsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.otherButtonsPanel.alpha, x => UIData.otherButtonsPanel.alpha = x, 1, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        UIData.arrowSprite.transform.DOLocalMove(UIData.otherButton.transform.localPosition + Vector3.down * 80, 0.25f)
            .SetEase(Ease.OutExpo).SetUpdate(true);

        UIData.otherUIGrid.enabled = true;
        UIData.otherScrollView.ResetPosition();

        UIData.otherButton.transform.DOScale(1.15f, 0.25f).SetEase(Ease.OutExpo);
        UIData.promoButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.gemsButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.packsButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);

        SoundManager.singleton.playSfx("sfxShopOnglet");
    }

    /// <summary>
    /// Same tab switch for the packs grid. The discounted starter pack is in the promo grid, not in
    /// this one.
    /// </summary>
    public void OpenPacks()
    {
        DOTween.To(() => UIData.promoButtonsPanel.alpha, x => UIData.promoButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        DOTween.To(() => UIData.gemsButtonsPanel.alpha, x => UIData.gemsButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.packsButtonsPanel.alpha, x => UIData.packsButtonsPanel.alpha = x, 1, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);
        DOTween.To(() => UIData.otherButtonsPanel.alpha, x => UIData.otherButtonsPanel.alpha = x, 0, 0.25f)
            .SetEase(Ease.InExpo).SetUpdate(true);

        UIData.arrowSprite.transform.DOLocalMove(UIData.packsButton.transform.localPosition + Vector3.down * 80, 0.25f)
            .SetEase(Ease.OutExpo).SetUpdate(true);

        UIData.packsUIGrid.enabled = true;
        UIData.packsScrollView.ResetPosition();

        UIData.packsButton.transform.DOScale(1.15f, 0.25f).SetEase(Ease.OutExpo);
        UIData.promoButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.gemsButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);
        UIData.otherButton.transform.DOScale(1f, 0.25f).SetEase(Ease.OutExpo);

        SoundManager.singleton.playSfx("sfxShopOnglet");
    }
}
