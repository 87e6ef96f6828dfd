/*
 * Wraps an optional callback: Run hands it the result, and does nothing when none was given.
 */
using System;

public class CallBackInfo {
    Action<object> callback;

    public CallBackInfo(Action<object> callback = null)
    {
        this.callback = callback;
    }

    public void Run(object result)
    {
        if (callback != null) callback(result);
    }
}
