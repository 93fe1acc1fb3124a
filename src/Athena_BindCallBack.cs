/*
 * Sets up the XPlugin SDK flow when this MonoBehaviour wakes, then starts the Athena SDK with an
 * Athena_Callback handler and this GameObject's name. The flow runs in this order: init success
 * triggers login. Login success requests product prices, once on iOS and twice on Android half a
 * second apart with different id sets. One second after login, enterGame reports the role. Price
 * results from the special-call event go to ShopManager. CallBack passes string messages on to
 * AndroidCallAthenaSDK.
 */
using UnityEngine;
using System;
using AthenaSDKV4;
using AthenaSDKV4.Classes;
using Common;

public class Athena_BindCallBack : MonoBehaviour
{
    static Action onPriceSuccess;
    static Action onAndroidInitSuccess;
    static Action<string> oninitSuccess;

    void Awake()
    {
        Debug.Log(Application.persistentDataPath);
        Debug.Log("Athena For Unity Init");
        // The handlers are registered before AthenaSDK Init at the end of Awake, and the
        // init-success handler chains straight into login.
        XPlugin.XPluginAPI.instance.RegisterSuperSdkInitSuccessEvent(() =>
        {
            Debug.Log("****************成功初始化，调用登陆**************");
            XPlugin.XPluginAPI.instance.SuperSdkLogin();
        });
        XPlugin.XPluginAPI.instance.RegisterSuperSdkLoginSuccessEvent(() =>
        {
            Debug.Log("****************成功登陆**************");
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Debug.Log(Singleton<ShopManager>.singleton.GetIOSProductIds());
                Debug.Log("****************调用价格信息**************");
                XPlugin.XPluginAPI.instance.SuperSpecialCall(Singleton<ShopManager>.singleton.GetIOSProductIds());
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                Debug.Log("****************安卓调用价格信息**************");
                Debug.Log(Singleton<ShopManager>.singleton.GetAndroidProductIds(true));
                // Android sends two id lists: GetAndroidProductIds(true) now and
                // GetAndroidProductIds(false) after a 0.5 s timer named SuperSdkCall. Each reply
                // arrives through the special-call event registered below.
                XPlugin.XPluginAPI.instance.SuperSpecialCall(Singleton<ShopManager>.singleton.GetAndroidProductIds(true));//调用一次
                TimerManager.Instance.AddDelayTimer("SuperSdkCall", 0.5f, () =>
                {
                    Debug.Log("****************安卓调用价格信息**************");
                    Debug.Log(Singleton<ShopManager>.singleton.GetAndroidProductIds(false));
                    XPlugin.XPluginAPI.instance.SuperSpecialCall(Singleton<ShopManager>.singleton.GetAndroidProductIds(false));//调用第二次

                });
            }
            // On every platform, enterGame runs on a one-second timer after login success, without
            // waiting for the price replies.
            TimerManager.Instance.AddDelayTimer("SuperSdkEnterGame", 1, enterGame);
        });
        // Each special-call result string is passed unchanged to
        // ShopManager.RefreshProductPriceInfo.
        XPlugin.XPluginAPI.instance.RegisterSuperSdkCallSpecialEvent((string result) =>
        {
            Debug.Log(result);
            Singleton<ShopManager>.singleton.RefreshProductPriceInfo(result);
        });
        // The SDK gets the Athena_Callback that handles its results, together with this
        // GameObject's name.
        AthenaSDK.getInstance().Init(new Athena_Callback(), name);
    }

    /// <summary>
    /// Logs a raw message string and forwards it unchanged to AndroidCallAthenaSDK.
    /// </summary>
    public void CallBack(string msg)
    {
        Debug.Log("Athena CallBack:" + msg);
        AndroidCallAthenaSDK.getInstance().CallBack(msg);
    }

    private void OnGUI()
    {
    }

    /// <summary>
    /// Builds RoleParams from AccountDataManager, with fixed level "0" and vip "1", and reports
    /// enter-game. One second later it creates the role only if SaveManager says none was created,
    /// then enters the main menu.
    /// </summary>
    static void enterGame()
    {
        Debug.Log("****************进入游戏**************");
        RoleParams roleParams = new RoleParams();
        roleParams.roleId = AccountDataManager.singleton.playerId.ToString();
        roleParams.roleName = AccountDataManager.singleton.playerName;
        roleParams.roleLevel = "0";
        roleParams.vip = "1";
        roleParams.serverName = "测试服";
        roleParams.opSid = "76813";
        // The Android server id is the default. iOS overwrites it with ServerId, and any other
        // platform keeps the Android value.
        roleParams.serverId = hotupdate.LocalUpdateInfo.Singleton.ServerIdAndroid;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            roleParams.serverId = hotupdate.LocalUpdateInfo.Singleton.ServerId;
        }
        Debug.Log("******************ServerId:" + roleParams.serverId + "*********************");
        XPlugin.XPluginAPI.instance.SuperSdkEnterGame(roleParams);
        TimerManager.Instance.AddDelayTimer("SuperSdkCreateRole", 1, () =>
        {
            // The flag is set right after the create-role call, so later logins skip role creation
            // but still call SuperSdkEnterMainMenu.
            if (!SaveManager.Instance.IsCreatedRole)
            {
                Debug.Log("***************创建角色**************");
                XPlugin.XPluginAPI.instance.SuperSdkCreateRole(roleParams);
                SaveManager.Instance.IsCreatedRole = true;
            }
            XPlugin.XPluginAPI.instance.SuperSdkEnterMainMenu();
        });
    }
}
