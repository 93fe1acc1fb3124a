/*
 * Hands the SDK's results to the game through static events that handlers join with +=, for
 * example through XPluginAPI's Register methods. Handlers run at once, on the caller's thread, in
 * the order they joined. Being static, they stay for every later result until removed with -=.
 */
using System;

/// <summary>
/// The SDK's results as events of the game. Each On-method raises its event when it has subscribers.
/// </summary>
public class SuperSDKImpl
{
    public static event Action InitSuccessEvent;
    public static event Action InitFailedEvent;
    public static event Action LoginSuccessEvent;
    public static event Action LoginFailedEvent;
    public static event Action LogoutEvent;
    public static event Action<string, string, string> PaySuccessEvent;
    public static event Action PayFailedEvent;
    public static event Action<string> CallSpecialEvent;
    public static event Action<int, string> ExceptionEvent;

    public static void OnInitSuccess()
    {
        // The check is needed because an event with no handlers is null, and invoking it would
        // throw NullReferenceException; all nine On-methods use this guard.
        if (InitSuccessEvent != null) InitSuccessEvent();
    }

    public static void OnInitFailed()
    {
        if (InitFailedEvent != null) InitFailedEvent();
    }

    public static void OnLoginSuccess()
    {
        if (LoginSuccessEvent != null) LoginSuccessEvent();
    }

    public static void OnLoginFailed()
    {
        if (LoginFailedEvent != null) LoginFailedEvent();
    }

    public static void OnLogout()
    {
        if (LogoutEvent != null) LogoutEvent();
    }

    /// <summary>
    /// The three strings pass through unchanged and in this order; the tests' handler reads the
    /// second one as the product id.
    /// </summary>
    public static void OnPaySuccess(string orderId, string cpOrderId, string price)
    {
        if (PaySuccessEvent != null) PaySuccessEvent(orderId, cpOrderId, price);
    }

    public static void OnPayFailed()
    {
        if (PayFailedEvent != null) PayFailedEvent();
    }

    public static void OnCallSpecial(string result)
    {
        if (CallSpecialEvent != null) CallSpecialEvent(result);
    }

    public static void OnException(int code, string msg)
    {
        if (ExceptionEvent != null) ExceptionEvent(code, msg);
    }
}
