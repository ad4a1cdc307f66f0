/*
 * Runs a pop-up that offers one coin or gem pack when the player needs more currency. Start wires
 * the pop-up's buttons to Close and the shop, loads the button prefabs and keeps hidden copies of
 * them under the picture panel. Each Open method picks the first pack in ShopMenu._items whose
 * revenue covers the amount needed. It then shows that pack's price and picture, adds the matching
 * Purchaser call to the buy button and fades the pop-up in. Close and CloseMenu fade it out and
 * hide the pictures. Start must run before any Open method, because those methods use gameManager
 * and _items.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class MenuIndependent : MonoBehaviour {

	/// <summary>
	/// Scratch slot that holds each EventDelegate just before it is added to a button, so after any
	/// call it refers only to the last delegate created.
	/// </summary>
	private static EventDelegate ed;

	/// <summary>
	/// Set in Start, and the Open methods take Purchaser from it, so an Open call before Start
	/// would hit a null reference.
	/// </summary>
	private GameObject gameManager;
	/// <summary>
	/// These lists are static, so they outlive this component. Each run of Start clears and refills
	/// them.
	/// </summary>
	private static List<GameObject> _itemsContainer = new List<GameObject>();
	private static List<GameObject> _items = new List<GameObject>();

	// Use this for initialization
	void Start () {

		gameManager = GameObject.Find ("GameManager");
		// Stores this component in DataMenu._menuIndependent.
		DataMenu._menuIndependent = GetComponent<MenuIndependent> ();

		ed = new EventDelegate (this, "Close");
		// Close becomes entry 0 of the buy button's list, and the Open methods rely on this, since
		// they treat index 1 as the purchase delegate they added earlier.
		UIData.buyIndependentButton.onClick.Add (ed);
		ed = new EventDelegate (this, "Close");
		UIData.goBackToCharacterIndependentButton.onClick.Add (ed);
		ed = new EventDelegate (this, "Close");
		UIData.goToShopIndependentButton.onClick.Add (ed);
		ed = new EventDelegate (MenuManager.singleton, "Shop");
		// Added after Close, so this button first fades the pop-up out and then calls
		// MenuManager.singleton.Shop.
		UIData.goToShopIndependentButton.onClick.Add (ed);

		_itemsContainer.Clear();
		_items.Clear();
		// Takes every GameObject asset under a Resources folder named UI_Buttons, in the order
		// LoadAll returns them.
		foreach (GameObject go in Resources.LoadAll("UI_Buttons", typeof(GameObject)))
		{
			_itemsContainer.Add(go);
		}

		for (int i = 0; i < _itemsContainer.Count; ++i) {
			// Every prefab except the one named ButtonBuyShop is copied.
			if (_itemsContainer[i].name != "ButtonBuyShop") {
			
				GameObject go = Instantiate (_itemsContainer [i], Vector3.zero, Quaternion.identity)as GameObject;
				go.transform.parent = UIData.pictureContainerPanel.transform;
				go.transform.localScale = Vector3.one * 2.5f;
				go.transform.localPosition = Vector3.zero;
				// Instantiate appends "(Clone)" to the name, so the prefab name is restored here,
				// and the Open methods' name match against _contenuName depends on that.
				go.transform.name = _itemsContainer[i].name;
				go.GetComponent<UIPanel>().depth = 55;
				// Copies start hidden, and an Open method activates only the one whose name
				// matches the chosen pack.
				go.SetActive (false);
				_items.Add (go);
			}
		}

	}

	void Update(){
		// Applies only while the pop-up is fully shown. During a fade the alpha is below 1, so the
		// three values are left alone until the 0.35 s tween ends.
		if (UIData.independentPopUpPanel.alpha == 1.0f) {
			Bump.timer = 0.0f;
			DP._tmpBump2 = DP._bumpTimeInAir + 1.0f;
			BumpMenu.lastINT = 6;
		}
	}

	/// <summary>
	/// A type of "coins" checks entries 0 to 2, and any other string checks entries 3 to 5.
	/// Example: moneyNeeded 150 with entry 0 giving 100 and entry 1 giving 500 fails the first test
	/// and picks BuyMiddleCoins. If moneyNeeded exceeds all three revenue amounts, no branch runs,
	/// and the pop-up opens with the new title but no price change, no picture and no purchase
	/// delegate.
	/// </summary>
	public void OpenMenuFromChar(int moneyNeeded, string type){

		SoundManager.singleton.playSfx ("sfxPopBoutonShop");

		// Drops the purchase delegate left by an earlier call, so the buy button keeps only Close
		// at index 0 before the new pack is added. It acts only when the list holds exactly two
		// entries.
		if (UIData.buyIndependentButton.onClick.Count == 2) {
			UIData.buyIndependentButton.onClick.RemoveAt (1);
		}

		if (type == "coins") {

			UIData.titleCharacterMenuTypeLabel.text = "WANT SOME MORE COINS?";
			UIData.titleCharacterMenuTypeShadowLabel.text = "WANT SOME MORE COINS?";

			if(moneyNeeded <= ShopMenu._items [0]._revenueAmount){
				UIData.priceIndependentLabel.text = ShopMenu._items [0]._price;
				ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuySmallCoins");
				UIData.buyIndependentButton.onClick.Add (ed);
				// Every copy whose name equals the pack's _contenuName is shown, not just the
				// first.
				for (int i = 0; i < _items.Count; ++i) {
					if(_items[i].name == ShopMenu._items [0]._contenuName){
						_items[i].SetActive(true);
					}
				}
			}

			else if(moneyNeeded <= ShopMenu._items [1]._revenueAmount){
				UIData.priceIndependentLabel.text = ShopMenu._items [1]._price;
				ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyMiddleCoins");
				UIData.buyIndependentButton.onClick.Add (ed);
				for (int i = 0; i < _items.Count; ++i) {
					if(_items[i].name == ShopMenu._items [1]._contenuName){
						_items[i].SetActive(true);
					}
				}
			}

			else if(moneyNeeded <= ShopMenu._items [2]._revenueAmount){
				UIData.priceIndependentLabel.text = ShopMenu._items [2]._price;
				ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyBigCoins");
				UIData.buyIndependentButton.onClick.Add (ed);
				for (int i = 0; i < _items.Count; ++i) {
					if(_items[i].name == ShopMenu._items [2]._contenuName){
						_items[i].SetActive(true);
					}
				}
			}
		} else {

			UIData.titleCharacterMenuTypeLabel.text = "WANT SOME MORE GEMS?";
			UIData.titleCharacterMenuTypeShadowLabel.text = "WANT SOME MORE GEMS?";

			if(moneyNeeded <= ShopMenu._items [3]._revenueAmount){
				UIData.priceIndependentLabel.text = ShopMenu._items [3]._price;
				ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuySmallGems");
				UIData.buyIndependentButton.onClick.Add (ed);
				for (int i = 0; i < _items.Count; ++i) {
					if(_items[i].name == ShopMenu._items [3]._contenuName){
						_items[i].SetActive(true);
					}
				}
			}

			else if(moneyNeeded <= ShopMenu._items [4]._revenueAmount){
				UIData.priceIndependentLabel.text = ShopMenu._items [4]._price;
				ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyMiddleGems");
				UIData.buyIndependentButton.onClick.Add (ed);
				for (int i = 0; i < _items.Count; ++i) {
					if(_items[i].name == ShopMenu._items [4]._contenuName){
						_items[i].SetActive(true);
					}
				}
			}

			else if(moneyNeeded <= ShopMenu._items [5]._revenueAmount){
				UIData.priceIndependentLabel.text = ShopMenu._items [5]._price;
				ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyBigGems");
				UIData.buyIndependentButton.onClick.Add (ed);
				for (int i = 0; i < _items.Count; ++i) {
					if(_items[i].name == ShopMenu._items [5]._contenuName){
						_items[i].SetActive(true);
					}
				}
			}

		}

		// A fully shown seasonal pop-up for an active event is faded out, so this pop-up replaces
		// it.
		if (GV._halloweenEvent && UIData.halloweenPopUpPanel.alpha == 1.0f) {
			// SetUpdate(true) makes DOTween run the fade independently of Time.timeScale, so it
			// still plays while the game is paused.
			DOTween.To (() => UIData.halloweenPopUpPanel.alpha, x => UIData.halloweenPopUpPanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		}
		if (GV._christmasEvent && UIData.christmasPopUpPanel.alpha == 1.0f) {
			DOTween.To (() => UIData.christmasPopUpPanel.alpha, x => UIData.christmasPopUpPanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		}
		// Both the pop-up and its backing panel fade to full over 0.35 s.
		DOTween.To (() => UIData.independentPopUpPanel.alpha, x => UIData.independentPopUpPanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		DOTween.To (() => UIData.characterANDBumpMenuTypePanel.alpha, x => UIData.characterANDBumpMenuTypePanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
	}

	/// <summary>
	/// Always offers a gem pack from entries 3 to 5. After the purchase delegate it adds
	/// CloseHalloween, so a buy click runs Close, then the purchase, then the step that restores
	/// the Halloween pop-up.
	/// </summary>
	public void OpenMenuFromHalloweenPack(int moneyNeeded, string type){
		
		SoundManager.singleton.playSfx ("sfxPopBoutonShop");

		if (UIData.buyIndependentButton.onClick.Count == 2) {
			UIData.buyIndependentButton.onClick.RemoveAt (1);
		}

		UIData.titleCharacterMenuTypeLabel.text = "WANT SOME MORE GEMS?";
		UIData.titleCharacterMenuTypeShadowLabel.text = "WANT SOME MORE GEMS?";

		if(moneyNeeded <= ShopMenu._items [3]._revenueAmount){
			UIData.priceIndependentLabel.text = ShopMenu._items [3]._price;
			ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuySmallGems");
			UIData.buyIndependentButton.onClick.Add (ed);
			ed = new EventDelegate (this, "CloseHalloween");
			// The list now holds three entries, Close, the purchase and CloseHalloween.
			UIData.buyIndependentButton.onClick.Add (ed);
			for (int i = 0; i < _items.Count; ++i) {
				if(_items[i].name == ShopMenu._items [3]._contenuName){
					_items[i].SetActive(true);
				}
			}
		}
		
		else if(moneyNeeded <= ShopMenu._items [4]._revenueAmount){
			UIData.priceIndependentLabel.text = ShopMenu._items [4]._price;
			ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyMiddleGems");
			UIData.buyIndependentButton.onClick.Add (ed);
			ed = new EventDelegate (this, "CloseHalloween");
			UIData.buyIndependentButton.onClick.Add (ed);
			for (int i = 0; i < _items.Count; ++i) {
				if(_items[i].name == ShopMenu._items [4]._contenuName){
					_items[i].SetActive(true);
				}
			}
		}
		
		else if(moneyNeeded <= ShopMenu._items [5]._revenueAmount){
			UIData.priceIndependentLabel.text = ShopMenu._items [5]._price;
			ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyBigGems");
			UIData.buyIndependentButton.onClick.Add (ed);
			ed = new EventDelegate (this, "CloseHalloween");
			UIData.buyIndependentButton.onClick.Add (ed);
			for (int i = 0; i < _items.Count; ++i) {
				if(_items[i].name == ShopMenu._items [5]._contenuName){
					_items[i].SetActive(true);
				}
			}
		}
		

		// Unlike OpenMenuFromChar, this fade does not check GV._halloweenEvent and depends only on
		// the panel being fully shown.
		if (UIData.halloweenPopUpPanel.alpha == 1.0f) {
			DOTween.To (() => UIData.halloweenPopUpPanel.alpha, x => UIData.halloweenPopUpPanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		}
		DOTween.To (() => UIData.independentPopUpPanel.alpha, x => UIData.independentPopUpPanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		DOTween.To (() => UIData.characterANDBumpMenuTypePanel.alpha, x => UIData.characterANDBumpMenuTypePanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);

	}

	/// <summary>
	/// Same flow as OpenMenuFromHalloweenPack, with CloseChristmas as the step after the purchase,
	/// which brings the Christmas pop-up back.
	/// </summary>
	public void OpenMenuFromChristmasPack(int moneyNeeded, string type){
		
		SoundManager.singleton.playSfx ("sfxPopBoutonShop");

		if (UIData.buyIndependentButton.onClick.Count == 2) {
			UIData.buyIndependentButton.onClick.RemoveAt (1);
		}

		UIData.titleCharacterMenuTypeLabel.text = "WANT SOME MORE GEMS?";
		UIData.titleCharacterMenuTypeShadowLabel.text = "WANT SOME MORE GEMS?";

		if(moneyNeeded <= ShopMenu._items [3]._revenueAmount){
			UIData.priceIndependentLabel.text = ShopMenu._items [3]._price;
			ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuySmallGems");
			UIData.buyIndependentButton.onClick.Add (ed);
			ed = new EventDelegate (this, "CloseChristmas");
			// The list now holds three entries, Close, the purchase and CloseChristmas.
			UIData.buyIndependentButton.onClick.Add (ed);
			for (int i = 0; i < _items.Count; ++i) {
				if(_items[i].name == ShopMenu._items [3]._contenuName){
					_items[i].SetActive(true);
				}
			}
		}
		
		else if(moneyNeeded <= ShopMenu._items [4]._revenueAmount){
			UIData.priceIndependentLabel.text = ShopMenu._items [4]._price;
			ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyMiddleGems");
			UIData.buyIndependentButton.onClick.Add (ed);
			ed = new EventDelegate (this, "CloseChristmas");
			UIData.buyIndependentButton.onClick.Add (ed);
			for (int i = 0; i < _items.Count; ++i) {
				if(_items[i].name == ShopMenu._items [4]._contenuName){
					_items[i].SetActive(true);
				}
			}
		}
		
		else if(moneyNeeded <= ShopMenu._items [5]._revenueAmount){
			UIData.priceIndependentLabel.text = ShopMenu._items [5]._price;
			ed = new EventDelegate (gameManager.GetComponent<Purchaser> (), "BuyBigGems");
			UIData.buyIndependentButton.onClick.Add (ed);
			ed = new EventDelegate (this, "CloseChristmas");
			UIData.buyIndependentButton.onClick.Add (ed);
			for (int i = 0; i < _items.Count; ++i) {
				if(_items[i].name == ShopMenu._items [5]._contenuName){
					_items[i].SetActive(true);
				}
			}
		}
		

		// Fades out the Christmas pop-up only if it is fully shown, without checking
		// GV._christmasEvent.
		if (UIData.christmasPopUpPanel.alpha == 1.0f) {
			DOTween.To (() => UIData.christmasPopUpPanel.alpha, x => UIData.christmasPopUpPanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		}
		DOTween.To (() => UIData.independentPopUpPanel.alpha, x => UIData.independentPopUpPanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		DOTween.To (() => UIData.characterANDBumpMenuTypePanel.alpha, x => UIData.characterANDBumpMenuTypePanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		
	}
	
	/// <summary>
	/// Static version of Close without the sound. It can run without an instance because it touches
	/// only UIData and the static _items list.
	/// </summary>
	public static void CloseMenu(){
		DOTween.To (() => UIData.independentPopUpPanel.alpha, x => UIData.independentPopUpPanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		DOTween.To (() => UIData.characterANDBumpMenuTypePanel.alpha, x => UIData.characterANDBumpMenuTypePanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		// Hides every pack picture, so the next Open call starts with none showing.
		for (int i = 0; i < _items.Count; ++i) {
			_items[i].SetActive(false);
		}
	}

	public void Close(){
		DOTween.To (() => UIData.independentPopUpPanel.alpha, x => UIData.independentPopUpPanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		DOTween.To (() => UIData.characterANDBumpMenuTypePanel.alpha, x => UIData.characterANDBumpMenuTypePanel.alpha = x, 0f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
		for (int i = 0; i < _items.Count; ++i) {
			_items[i].SetActive(false);
		}

		// The close sound plays only from Close, the method the pop-up's buttons invoke.
		SoundManager.singleton.playSfx ("sfxPopClose");
	}

	/// <summary>
	/// Runs after Close in the buy button's list and fades the Halloween pop-up back to full,
	/// unless it is already fully shown.
	/// </summary>
	private void CloseHalloween(){
		if (UIData.halloweenPopUpPanel.alpha < 1.0f)
			DOTween.To (() => UIData.halloweenPopUpPanel.alpha, x => UIData.halloweenPopUpPanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
	}

	/// <summary>
	/// Same as CloseHalloween for the Christmas pop-up, used by the list built in
	/// OpenMenuFromChristmasPack.
	/// </summary>
	private void CloseChristmas(){
		if (UIData.christmasPopUpPanel.alpha < 1.0f)
			DOTween.To (() => UIData.christmasPopUpPanel.alpha, x => UIData.christmasPopUpPanel.alpha = x, 1f, 0.35f).SetEase (Ease.InExpo).SetUpdate (true);
	}

}
