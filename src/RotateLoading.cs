/*
 * Keeps a loading spinner alive across scene loads, turning the object named "Loading" about the z
 * axis at 100 degrees per second of game time. Half a second after the active scene becomes
 * "GameplayRoom", it destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RotateLoading : MonoBehaviour
{
	private GameObject gb;

	private bool doneOnce;

	public RotateLoading()
	{
	}

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
	}

	private void Start()
	{
		this.gb = GameObject.Find("Loading");
	}

	private void FixedUpdate()
	{
		this.gb.transform.eulerAngles -= Vector3.forward * Time.deltaTime * 100f;
		if (SceneManager.GetActiveScene().name == "GameplayRoom" && !this.doneOnce)
		{
			base.StartCoroutine(this.test());
			// Without this flag, every fixed step during the half-second wait would start another
			// destroy coroutine.
			this.doneOnce = true;
		}
	}

	private IEnumerator test()
	{
		yield return new WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}
}
