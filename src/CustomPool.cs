/*
 * Wraps a list of components that can grow from a prefab: Find and newObject instantiate _go under
 * _trans, while the other members only read or edit the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CustomPool<T> where T : MonoBehaviour {

	private Transform _trans;
	private GameObject _go;
	private List<T> _pool = new List<T>();

	public CustomPool(GameObject go,Transform trans)
	{
		_trans = trans;
		_go = go;
	}

	public void Add(T obj)
	{
		_pool.Add(obj);
	}

	public void Add(int i,T obj)
	{
		_pool.Insert(i, obj);
	}

	public void Remove(T obj)
	{
		_pool.Remove(obj);
	}

	public void RemoveAt(int i)
	{
		_pool.RemoveAt(i);
	}

	/// <summary>
	/// Front and End index the list directly, so both throw on an empty pool.
	/// </summary>
	public T Front()
	{
		return _pool[0];
	}

	public T End()
	{
		return _pool[_pool.Count - 1];
	}

	public int Length()
	{
		return _pool.Count;
	}

	public T Get(int index)
	{
		return _pool[index];
	}

	public T Find(System.Predicate<T> p)
	{
		// With no match and a prefab set, a new inactive instance is created at the parent's
		// origin, then added and returned without being tested against p.
		if(!_pool.Exists(p))
		{
			if(_go != null)
			{
				T _obj = Object.Instantiate(_go).GetComponent<T>();
				_obj.gameObject.transform.parent = _trans;
				_obj.gameObject.transform.localPosition = Vector3.zero;
				_obj.gameObject.SetActive(false);
				_pool.Add(_obj);
				return _obj;
			}
			return null;
		}
		return _pool.Find(p);
	}

	public List<T> FindAll(System.Predicate<T> p)
	{
		return _pool.FindAll(p);
	}

	public void Clear()
	{
		_pool.Clear();
	}	

	public GameObject newObject()
	{
		T _obj = null;
		try
		{
			_obj = Object.Instantiate(_go).GetComponent<T>();
			_pool.Add(_obj);
			_obj.gameObject.transform.parent = _trans;
		}catch(System.Exception e){
			Debug.LogError("Obj : " + _go.name +"\n\n" + e.Message);
		}
		return _obj.gameObject;
	}
}
