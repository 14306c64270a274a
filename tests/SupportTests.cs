/*
 * Tests the state base class and the exception hierarchy: a state subclass should run the handler
 * given to its base constructor before its own overridden hook.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class SupportTests
{
    class Walking : State
    {
        public readonly List<string> calls = new List<string>();

        public Walking(Action<string> handler) : base(() => handler("enter"), () => handler("update"), () => handler("exit")) { }

        protected override void Enter() => calls.Add("Enter");
        protected override void Update() => calls.Add("Update");
        protected override void Exit() => calls.Add("Exit");
    }

    [Fact]
    public void AStateRunsItsHandlerThenItsOwnHook()
    {
        Walking state = null;
        // The lambda captures the variable, which is assigned before any hook is run, so the
        // handler can log into the same list.
        state = new Walking(call => state.calls.Add(call));
        state.StateEnter();
        state.StateUpdate();
        state.StateExit();
        Assert.Equal(new[] { "enter", "Enter", "update", "Update", "exit", "Exit" }, state.calls);
    }

    [Fact]
    public void APlaytomicExceptionIsAServerExceptionWithItsMessageAndCause()
    {
        var cause = new InvalidOperationException("down");
        // This assignment compiles only if PlaytomicException derives from ServerException.
        ServerException error = new PlaytomicException("no scores", cause);
        Assert.Equal("no scores", error.Message);
        Assert.Same(cause, error.InnerException);
    }
}
