/*
 * Plays idle on start, sets animEnter when a Player-tagged collider enters the trigger, and
 * returns to idle when disabled.
 */
using UnityEngine;

public class AnimOnEnter : MonoBehaviour
{
	public Animator anim;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
		anim.Play("idle");
	}
	
	private void enterAnim()
	{
		anim.SetBool("animEnter",true);
	}

	private void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
			enterAnim();
	}

	private void OnDisable()
	{
		if(anim != null)
			anim.Play("idle");
	}
}
