/*
 * Links the game and the Athena SDK in both directions. The Register methods add the game's
 * handlers to SuperSDKImpl's static events; registering the same handler twice makes it run twice.
 * The Super methods send requests through AthenaSDK.getInstance().Invoke under the "platform"
 * module, with role data written as a JSON object of RoleParams' fields and a null parameter for
 * login and enterMainMenu.
 */
using System;
using AthenaSDKV4;
using AthenaSDKV4.Classes;
using LitJson;

namespace XPlugin
{
    /// <summary>
    /// The game's calls to the SDK, and its handlers of SuperSDKImpl's events.
    /// </summary>
    public class XPluginAPI
    {
        /// <summary>
        /// The class holds no state, so this one instance only gives the calls a common place.
        /// </summary>
        public static readonly XPluginAPI instance = new XPluginAPI();

        public void RegisterSuperSdkInitSuccessEvent(Action handler)
        {
            SuperSDKImpl.InitSuccessEvent += handler;
        }

        public void RegisterSuperSdkLoginSuccessEvent(Action handler)
        {
            SuperSDKImpl.LoginSuccessEvent += handler;
        }

        public void RegisterSuperSdkCallSpecialEvent(Action<string> handler)
        {
            SuperSDKImpl.CallSpecialEvent += handler;
        }

        public void SuperSdkLogin()
        {
            AthenaSDK.getInstance().Invoke("platform", "login", null);
        }

        public void SuperSpecialCall(string productIds)
        {
            AthenaSDK.getInstance().Invoke("platform", "otherFunction", productIds);
        }

        public void SuperSdkEnterGame(RoleParams roleParams)
        {
            AthenaSDK.getInstance().Invoke("platform", "enterGame", JsonMapper.ToJson(roleParams));
        }

        public void SuperSdkCreateRole(RoleParams roleParams)
        {
            AthenaSDK.getInstance().Invoke("platform", "createRole", JsonMapper.ToJson(roleParams));
        }

        public void SuperSdkEnterMainMenu()
        {
            AthenaSDK.getInstance().Invoke("platform", "enterMainMenu", null);
        }
    }
}
