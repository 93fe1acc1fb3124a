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
        if (GameObject.Find("Athena_BindCallBack") != null) return;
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
        return log.FindAll(l => l.StartsWith("AthenaSDK platform.")).ConvertAll(l => l.Substring(19));
    }
}

public class StartUpChainTest
{
    [Fact]
    public void LoginQueriesPricesThenEntersGameAndCreatesTheRoleOncePerSave()
    {
        Scene.Start();
        Player.Run(3);
        SaveManager.Instance.IsCreatedRole = false;
        ShopManager.singleton.productPrices.Clear();
        Scene.Send("init", "{\"code\":1}");
        Player.Run(3);
        string role = "{\"roleId\":\"1001\",\"roleName\":\"Alice\",\"roleLevel\":\"0\",\"vip\":\"1\",\"serverName\":\"\\u6D4B\\u8BD5\\u670D\",\"opSid\":\"76813\",\"serverId\":\"20001\"}";
        Assert.Equal(new[] { "login ", "otherFunction gem_60,gem_300", "otherFunction gem_980,gem_1980", "enterGame " + role, "createRole " + role, "enterMainMenu " }, Scene.SdkCalls());
        Assert.Equal(4, ShopManager.singleton.productPrices.Count);
        Assert.Equal("$0.99", ShopManager.singleton.productPrices["gem_60"]);

        Application.platform = RuntimePlatform.IPhonePlayer;
        Scene.Send("init", "{\"code\":1}");
        Player.Run(3);
        Application.platform = RuntimePlatform.Android;
        Assert.Equal(new[] { "login ", "otherFunction gem_60,gem_300,gem_980,gem_1980", "enterGame " + role.Replace("20001", "10001"), "enterMainMenu " }, Scene.SdkCalls());
    }
}
