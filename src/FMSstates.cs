using UnityEngine;

/// <summary>
/// One player state of the FiniteStateMachine. Every state is a singleton that GetInstance returns.
/// </summary>
public interface FMSstates
{
	void Enter();
	void Exit();
	void Execute();
	void Update();
	void Tap();
	void Release();
	void EnterTrigger(Transform trigger, Transform col);
	void ExitTrigger(Transform trigger, Transform col);
	FMSstates GetInstance();
}
