/*
 * Drives the game's scripts through the stub engine and SDK, and checks what comes out: the SDK
 * calls that AthenaSDK.Invoke logs, the SuperSDKImpl events, the screen labels and the ad flow.
 * Scene builds the two callback objects once and records every log line. Send feeds in a result
 * the way the SDK's native side does, so each check sees only what that result caused. Tests run
 * one at a time because the scene, the singletons, Time.time and the event handlers are all static
 * and shared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AthenaSDKV4;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scene as the example makes it, made once: the scripts keep static state.
static class Scene
{
    public static readonly List<string> log = new List<string>();

    public static void Start()
    {
        // Later calls return here, so the log handler is added only once; adding it again would
        // record each line twice.
        if (GameObject.Find("Athena_BindCallBack") != null) return;
        // Exceptions get an "Exception " prefix so the checks can find them with StartsWith.
        Application.logMessageReceived += (text, stackTrace, type) => log.Add(type == LogType.Exception ? "Exception " + text : text);
        AccountDataManager.singleton.playerId = 1001;
        AccountDataManager.singleton.playerName = "Alice";
        new GameObject("OutLogManager").AddComponent_<OutLogManager>();
        new GameObject("Athena_BindCallBack").AddComponent_<Athena_BindCallBack>();
    }

    // Clears the log and sends a result the way the SDK's native side does.
    public static void Send(string funcName, string result)
    {
        JsonData message = new JsonData();
        message["moduleName"] = "platform";
        message["funcName"] = funcName;
        message["result"] = result;
        log.Clear();
        GameObject.Find("Athena_BindCallBack").SendMessage("CallBack", message.ToJson());
    }

    // The SDK calls in the log, as "funcName param".
    public static List<string> SdkCalls()
    {
        // Substring(19) drops "AthenaSDK platform.", which is 19 characters, from
        // AthenaSDK.Invoke's log line. A null param adds nothing after the space, which is why
        // expected calls such as "login " end in a space.
        return log.FindAll(l => l.StartsWith("AthenaSDK platform.")).ConvertAll(l => l.Substring(19));
    }
}

public class StartUpChainTest
{
    [Fact]
    public void LoginQueriesPricesThenEntersGameAndCreatesTheRoleOncePerSave()
    {
        Scene.Start();
        // Frames run before the reset, so the flag and prices set on the next two lines are the
        // state the init result starts from.
        Player.Run(3);
        SaveManager.Instance.IsCreatedRole = false;
        ShopManager.singleton.productPrices.Clear();
        // An init success starts the chain. Its SDK calls are checked only after 3 s of frames, so
        // steps that wait on frames or timers have had time to run.
        Scene.Send("init", "{\"code\":1}");
        Player.Run(3);
        string role = "{\"roleId\":\"1001\",\"roleName\":\"Alice\",\"roleLevel\":\"0\",\"vip\":\"1\",\"serverName\":\"\\u6D4B\\u8BD5\\u670D\",\"opSid\":\"76813\",\"serverId\":\"20001\"}";
        // Android splits the four product ids in half: Length / 2 is 2, so one query sends
        // gem_60,gem_300 and the next sends gem_980,gem_1980. createRole appears once because the
        // save was reset to false.
        Assert.Equal(new[] { "login ", "otherFunction gem_60,gem_300", "otherFunction gem_980,gem_1980", "enterGame " + role, "createRole " + role, "enterMainMenu " }, Scene.SdkCalls());
        // The stub prices every id it knows, so the two answers together fill all four entries.
        Assert.Equal(4, ShopManager.singleton.productPrices.Count);
        Assert.Equal("$0.99", ShopManager.singleton.productPrices["gem_60"]);

        // The platform is set back to Android after the run so later tests see the default.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Scene.Send("init", "{\"code\":1}");
        Player.Run(3);
        Application.platform = RuntimePlatform.Android;
        // On iOS one query carries all four ids, the server id is 10001 instead of 20001, and
        // there is no createRole because the first run left the save flag true.
        Assert.Equal(new[] { "login ", "otherFunction gem_60,gem_300,gem_980,gem_1980", "enterGame " + role.Replace("20001", "10001"), "enterMainMenu " }, Scene.SdkCalls());
    }
}

public class CallbackTest
{
    [Fact]
    public void EachResultReachesItsSuperSDKImplEvent()
    {
        Scene.Start();
        List<string> events = new List<string>();
        // Handlers stay on the static events after the test ends; the list collects only the
        // results raised from here on.
        SuperSDKImpl.LoginSuccessEvent += () => events.Add("login " + Athena_Variable.user_id);
        SuperSDKImpl.LoginFailedEvent += () => events.Add("login failed");
        SuperSDKImpl.PaySuccessEvent += (orderId, productId, amount) => events.Add("paid " + orderId + " " + productId + " " + amount);
        SuperSDKImpl.PayFailedEvent += () => events.Add("pay failed");
        SuperSDKImpl.LogoutEvent += () => events.Add("logout, data left: " + GameData.getInstance().dic.Count);
        SuperSDKImpl.ExceptionEvent += (code, msg) => events.Add("exception " + code);

        string ticket = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"osdk_user_id\":\"u42\"}"));
        // The ticket is Base64 of a JSON object holding osdk_user_id u42, the same form the stub's
        // login answer uses.
        Scene.Send("login", "{\"code\":1,\"msg\":\"\",\"data\":{\"osdk_ticket\":\"" + ticket + "\"}}");
        // A success with a null ticket still raises the login event, and the id from the previous
        // ticket is still reported, as the expected list shows.
        Scene.Send("login", "{\"code\":1,\"msg\":\"\",\"data\":{\"osdk_ticket\":null}}");
        // Code 0 is a failed login.
        Scene.Send("login", "{\"code\":0,\"msg\":\"\"}");
        // Each of these five pay names counts as a success, so five equal "paid" entries follow;
        // the numeric amount 6 reaches the handler as the string "6".
        foreach (string pay in new[] { "pay", "egamePay", "mobilePay", "mobilemmPay", "unicomPay" })
        {
            Scene.Send(pay, "{\"code\":1,\"msg\":\"\",\"data\":{\"orderId\":\"o1\",\"productId\":\"gem_60\",\"amount\":6}}");
        }
        Scene.Send("pay", "{\"code\":0,\"msg\":\"\"}");
        GameData.getInstance().dic["gold"] = 10;
        // A logout with code 0 raises nothing and keeps GameData, as the next line checks.
        Scene.Send("logout", "{\"code\":0}");
        Assert.True(GameData.getInstance().dic.ContainsKey("gold"));
        // With code 1 the data is cleared before the event runs, so the handler counts 0 entries.
        Scene.Send("logout", "{\"code\":1}");
        // The stub answers an unknown function with a message holding code 404; that message goes
        // to OnException and gives "exception 404".
        AthenaSDK.getInstance().Invoke("platform", "noSuchFunction", null);
        // A result under an unknown function name raises no event and logs no exception.
        Scene.Send("noSuchFunction", "{\"code\":1}");
        Assert.Empty(Scene.log.FindAll(l => l.StartsWith("Exception ")));
        // Text that is not JSON throws inside CallBack. The stub engine's message call logs it
        // with LogType.Exception, so the last line has the prefix.
        Scene.Send("init", "not json");
        Assert.StartsWith("Exception ", Scene.log[Scene.log.Count - 1]);

        string paid = "paid o1 gem_60 6";
        Assert.Equal(new[] { "login u42", "login u42", "login failed", paid, paid, paid, paid, paid, "pay failed", "logout, data left: 0", "exception 404" }, events);
    }

    [Fact]
    public void ExitQuitsOnlyOnSuccess()
    {
        Scene.Start();
        Scene.Send("exit", "{\"code\":0}");
        Assert.False(Application.quitCalled);
        // Only code 1 quits, and the game then sends the SDK exitGame with no parameter.
        Scene.Send("exit", "{\"code\":1}");
        Assert.True(Application.quitCalled);
        Assert.Equal(new[] { "exitGame " }, Scene.SdkCalls());
        // The flag is reset because Player.Run stops at once while it is set, which would leave
        // later tests with no frames.
        Application.quitCalled = false;
    }
}

public class HeyZapImplTest
{
    [Fact]
    public void AFetchedRewardedVideoShowsOnce()
    {
        List<string> events = new List<string>();
        HeyZapImpl.ShowAdVideoEvent += () => events.Add("show");
        HeyZapImpl.FinishAdVideoEvent += () => events.Add("finish");
        HeyZapImpl.Init("test");
        Assert.False(HeyZapImpl.IsAvailable());
        // Showing before a fetch does nothing, so no event fires.
        HeyZapImpl.ShowAd();
        Assert.Empty(events);
        HeyZapImpl.FetchAd();
        Assert.True(HeyZapImpl.IsAvailable());
        // The stub reports states "1" then "2", which reach the handlers as show and then finish;
        // after that the ad is used up.
        HeyZapImpl.ShowAd();
        Assert.Equal(new[] { "show", "finish" }, events);
        Assert.False(HeyZapImpl.IsAvailable());
    }
}

public class OutLogManagerTest
{
    [Fact]
    public void ScreenShowsTheThirtyNewestLinesNewestFirstInRed()
    {
        Scene.Start();
        for (int i = 0; i < 40; i++) Debug.Log("line " + i);
        Player.Run(0.02f);
        Assert.Equal(30, Player.screen.Count);
        // Each label is red and reads as the time with four decimals, then the log type in
        // brackets, then the text.
        Assert.Matches(@"^RGBA\(1\.000, 0\.000, 0\.000, 1\.000\): \d+\.\d{4}:\[Log\]line 39$", Player.screen[0]);
        Assert.EndsWith("]line 10", Player.screen[29]);

        // A failed message call puts an Exception line on top, holding its message, a dashed rule
        // and the stack trace.
        Scene.Send("init", "not json");
        Player.Run(0.02f);
        Assert.Matches(@"(?s):\[Exception\]\w+: .+------------------.*\bat ", Player.screen[0]);

        // ClearScreenLog empties the shown lines, so the next frame draws no labels.
        GameObject.Find("OutLogManager").GetComponent<OutLogManager>().ClearScreenLog();
        Player.Run(0.02f);
        Assert.Empty(Player.screen);
    }
}

public class AddComponentWorkaroundTest
{
    class Plain : MonoBehaviour { }

    class Widget : UIBehaviour { }

    [Fact]
    public void UIComponentNeedsARectTransform()
    {
        GameObject plain = new GameObject("plain");
        Assert.NotNull(plain.AddComponent_<Plain>());
        // On an object without a RectTransform, AddComponent_ refuses both a RectTransform and a
        // UIBehaviour with ArgumentException; the next two checks show that nothing was added.
        Assert.Throws<ArgumentException>(() => plain.AddComponent_(typeof(RectTransform)));
        Assert.Throws<ArgumentException>(() => plain.AddComponent_<Widget>());
        Assert.Null(plain.GetComponent<RectTransform>());
        Assert.Null(plain.GetComponent<Widget>());

        GameObject ui = new GameObject("ui");
        // The plain AddComponent adds the RectTransform, after which AddComponent_ accepts the UI
        // component.
        ui.AddComponent<RectTransform>();
        Assert.NotNull(ui.AddComponent_<Widget>());
    }
}
