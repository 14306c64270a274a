/*
 * Holds enter, update and exit delegates; invoking one runs the constructor-supplied action, if
 * given, then the matching virtual method a subclass overrides.
 */
using System;

public class State
{
    public Action StateEnter;
    public Action StateExit;
    public Action StateUpdate;

    protected State(Action enter = null, Action update = null, Action exit = null)
    {
        StateEnter += enter;
        StateEnter += Enter;
        StateUpdate += update;
        StateUpdate += Update;
        StateExit += exit;
        StateExit += Exit;
    }

    protected virtual void Enter() { }

    protected virtual void Update() { }

    protected virtual void Exit() { }
}
