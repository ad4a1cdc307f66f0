/*
 * Runs one pooled coin: it spins the mesh near the player, awards the coin once when taken, flies
 * it toward the player while magnetized, and restores its start state for reuse. reset also
 * deactivates the object, so a spawner has to reactivate it.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	public Vector3 _startPos;
	public bool _active = false;

	public GameObject mesh;
	public ParticleSystem takenFX;

	public BoxCollider collider;
	public float timer;
	public float timeTakenFXDeactivate = 1;
	public bool chosen;

	public float _TriggerDistEnd = 10;

	private float _activateDist = 10;
	private float _speed = 200;
	private Rigidbody rb;
	private float distTake = 1;

	void Awake ()
	{
		_startPos = transform.localPosition;
		mesh = transform.FindChild("Mesh").gameObject;
		takenFX = transform.FindChild("TakenFX").gameObject.GetComponent<ParticleSystem>();
		collider = GetComponent<BoxCollider>();
		rb = GetComponent<Rigidbody>();
	}

	public void Update ()
	{
		// Spins the mesh about the coin's up axis at _speed degrees per second while the x-gap
		// test against _activateDist passes.
		if(Mathf.Abs(mesh.transform.TransformPoint(mesh.transform.position).x - mesh.transform.TransformPoint(DP._player.transform.position).x) < _activateDist ||
			Mathf.Abs(mesh.transform.TransformPoint(DP._player.transform.position).x - mesh.transform.TransformPoint(mesh.transform.position).x) < _activateDist)
		mesh.transform.eulerAngles += _speed * transform.up * Time.deltaTime;
		
		// Only coins with gravity enabled are recycled here, once they are more than
		// _TriggerDistEnd units behind the player.
		if(rb.useGravity)
		{
			if(transform.position.x - DP._player.transform.position.x < -_TriggerDistEnd)
			{
				reset();
			}
		}

		if(_isMagnetized)
		{
			if(Vector3.Distance(DP._player.transform.position, transform.position) < distTake)
			{
				DP._playerController.TakeCoin(this);
			}
			else
			{
				// Moves at most 0.5 units per frame toward the player position stored by
				// Magnetize, while pickup is judged against the player's current position.
				transform.position = Vector3.MoveTowards(transform.position,_dest,0.5f);
			}
		}
	}

	public void reset()
	{
		transform.eulerAngles = Vector3.zero;

		timer = 0;
		collider.enabled = true;
			takenFX.gameObject.SetActive(false);
		mesh.SetActive(true);
		chosen = false;
		_active = false;
		transform.localPosition = _startPos;
		gameObject.SetActive(false);
		rb.useGravity =false;
		rb.isKinematic = true;
		_isMagnetized = false;   
	}


	public void taken()
	{
		if(_active)
		{
			// Each pickup adds (multiplier ? 2 : 1) times _item2x: with the multiplier on and
			// _item2x of 2 one coin adds 4, while the character's count rises by 1.
			MenuManager.singleton._tmpCoins += (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			GV._coinsCollectedCount+= (GV._coinMultiplier ? 2 : 1) * GV._item2x;
			collider.enabled = false;
			mesh.SetActive(false);
			takenFX.gameObject.SetActive(true);
			takenFX.Play();
			_active = false;
			SoundManager.singleton.playSfx("coin");
			GameManager.singleton._currentChar._coinsCount++;

		}
	}
	
	private bool _isMagnetized = false;
	private Vector3 _dest;

	public void Magnetize()
	{
		if(!_isMagnetized)
		{
			_dest = DP._player.transform.position;
			_isMagnetized = true;
		}
	}

	public void Shake()
	{
		if(!_isMagnetized)
		{
			// Integer Random.Range excludes 10, so each offset falls between -0.05 and 0.04.
			float x= Random.Range(0,10) / 100f,y = Random.Range(0,10) / 100f;
			transform.position = new Vector3(transform.position.x + (x-0.05f),transform.position.y + (y-0.05f),transform.position.z);
		}
	}
}
