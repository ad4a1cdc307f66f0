/*
 * Fills a rectangle of _width by _height cells with pooled coins, or with gems when gems is set,
 * in one of several patterns. Init resets gems to false and stores each pattern method in _methods
 * for a caller to pick from. Every pattern places items through InitCoin, which takes a free
 * object from DynamicObjectPool and offsets it from this transform by half a unit per cell. Coins
 * are left inactive with _active false, while gems are switched on at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class RectSpawn : MonoBehaviour {

	public int _height;
	public int _width;
	public   List<Coin> _coins = new List<Coin>();
	public List<Gem> _gems = new List<Gem>();

	public bool gems = false;

	protected List< System.Action > _methods = new List< System.Action >();

	protected void Init(){
		this.gems = false;

		this._methods.Clear ();

		this._methods.Add (delegate {
			Unique();
		});

		this._methods.Add (delegate {
			Fill();
		});

		this._methods.Add (delegate {
			Checkerboard();
		});

		this._methods.Add (delegate {
			HorizontalLine();
		});

		this._methods.Add (delegate {
			VerticalLine();
		});

		this._methods.Add (delegate {
			HorizontalSinus();
		});

		this._methods.Add (delegate {
			ArrowRight();
		});


	}

	/// <summary>
	/// The pool must hold a free entry, because Find returns null otherwise and the next access
	/// throws. Example: cell (3, 2) lands at position + (1.5, 1, 0).
	/// </summary>
	protected void InitCoin(float x, float y){
		if (this.gems) {
			Tile _tile = DynamicObjectPool.singleton._tilesPool [22].Find (c => c.gameObject.activeSelf == false && c.used == false);
			this._gems.Add (_tile.GetComponent<Gem> ());
			this._gems [this._gems.Count - 1].chosen = true;
			this._gems [this._gems.Count - 1]._active = true;
			this._gems [this._gems.Count - 1].gameObject.SetActive (true);
			this._gems [this._gems.Count - 1].gameObject.transform.position = this.transform.position + (new Vector3 (x / 2, y / 2, 0f));
		} else {
			this._coins.Add (DynamicObjectPool.singleton._coinsPool.Find (c => c.gameObject.activeSelf == false && c.chosen == false));
			this._coins [this._coins.Count - 1].chosen = true;
			this._coins [this._coins.Count - 1]._active = false;
			this._coins [this._coins.Count - 1].gameObject.SetActive (false);
			this._coins [this._coins.Count - 1].gameObject.transform.position = this.transform.position + (new Vector3 (x / 2, y / 2, 0f));
		}



	}

	protected void Unique(){

		InitCoin (0f, 0f);

	}

	protected void Fill(){

		for(float x=0;x<_width;x++)
			for (float y=0;y<_height;y++)
			{

				InitCoin (x,y);

			}
	}

	protected void Checkerboard(){
		int _min = UnityEngine.Random.Range (0, 2);

		for(float x=0;x<_width;x++)
			for (float y=0;y<_height;y++)
			{
				// y%2 binds first, so this tests the parity of x+y: _min 0 fills cells like (0,0)
				// and (1,1), and _min 1 fills (1,0) and (0,1).
				if ((x+y%2) % 2 == _min) {
					InitCoin (x, y);
				}
			}
	}

	protected void HorizontalLine(){
		int _middle = UnityEngine.Random.Range (0, this._height);

		for (float x = 0; x < _width; x++) {
			InitCoin (x, 0);
		}
	}

	protected void VerticalLine(){
		int _middle = UnityEngine.Random.Range (0, this._width);

		for (float y = 0; y < this._height; y++) {
			InitCoin (0, y);
		}
	}

	protected void HorizontalSinus(){
		int _middle = UnityEngine.Random.Range (0, _height);

		for(float x=0;x<_width;x++)
		{	
			

			// Example with _height 6 and _middle 2: the amplitude is (6-2)/2 = 2. For x = 1 this
			// gives round(2*0.84) = 2, so _mathed is 4 and _y is 2. For x = 4 it gives
			// round(2*-0.76) = -2, so _mathed is 0 and is clamped to 0.
			int _mathed = _middle + Mathf.RoundToInt((_height - _middle) / 2f * Mathf.Sin (x));

			float _y = 0f;

			if (_mathed >= _height) {
				_y = _height / 2f;
			} else if (_mathed <= 0) {
				_y = 0;
			} else {
				_y = _mathed / 2f;
			}

			InitCoin (x, _y);
		}
	}

	protected void ArrowRight(){

		int _num = 1;

		if ((_height - 2) % 2 != 0) {
			_num = 2;
		}

		int _below = _height - _num;

		int _above = _height - _num - 1 + 1;

		// Example with _height 5: _num is 2, so _below and _above are 3 and _abs is 2. The head
		// fills column _width-3 for y 0..4 and column _width-2 for y 1..3, the tip sits at
		// (_width-1, 2), and the shaft fills y 1..3 in every column left of the head.
		int _abs = Mathf.RoundToInt ((_above) / 3f) + 1;

		for (float x = 0; x < _abs; x++) {
			for (float y = x; y < _above + 1 - x + 1; y++) {
				InitCoin (_width - _abs + x - 1, y);
			}
		}

		InitCoin (_width - 1, (_above + 2) / 2);

		for (float x = 0; x < _width - _abs - 1; x++) {
			for (float y = 1; y < _below + 1; y++) {
				InitCoin (x, y);
			}
		}
	}


}
