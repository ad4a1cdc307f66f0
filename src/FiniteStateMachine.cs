/*
 * Holds one current state object and forwards lifecycle, input and trigger calls to it.
 * ChangeState runs Exit on the old state before Enter on the new one. Update also derives the
 * player's vertical speed from its height change since the previous call and stores it in DP.
 */
using UnityEngine;

public class FiniteStateMachine
{

    public FMSstates _currentState;

    public FiniteStateMachine()
    {
    }

    public void Awake()
    {
        _currentState = null;
    }

    public void Configure(FMSstates _initialize)
    {
        ChangeState(_initialize);
    }

    public void ChangeState(FMSstates _newState)
    {
        // Passing the state that is already current does nothing, so its Exit and Enter are not
        // re-run.
        if (_currentState != _newState)
        {
            if (_currentState != null)
            {
                _currentState.Exit();
            }
            _currentState = _newState;
            if (_currentState != null)
            {
                _currentState.Enter();
            }
        }
    }

    public void UpdateExec()
    {
        if (_currentState != null)
        {
            _currentState.Execute();
        }
    }

    public void Tap()
    {
        if (_currentState != null)
        {
            _currentState.Tap();
        }
    }

    public void Release()
    {
        if (_currentState != null)
        {
            _currentState.Release();
        }
    }

    public void TriggerEnter(Transform trigger, Transform collider)
    {
        _currentState.EnterTrigger(trigger, collider);
    }

    public void TriggerExit(Transform trigger, Transform collider)
    {
        _currentState.ExitTrigger(trigger, collider);
    }

    public void Update()
    {
        _currentState.Update();
		// Vertical speed in units per second: y rising from 2.0 to 2.1 over a 0.02 s frame gives
		// 5. This must run before _oldPosY is overwritten below.
		DP._actualYSpeed = (DP._player.transform.position.y - DP._oldPosY)/Time.deltaTime;
        DP._oldPosY = DP._player.transform.position.y;
    }
}
