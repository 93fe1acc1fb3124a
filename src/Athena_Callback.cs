/*
 * Receives Athena SDK results as a module name, a function name and a JSON string. For the
 * "platform" module, it dispatches them to handlers that parse the JSON with LitJson and report to
 * SuperSDKImpl. The name-to-handler table is built on the first platform callback and shared
 * statically by all instances. The handlers treat code 1 as success. Login also stores the user id
 * in Athena_Variable, logout clears GameData, and exit tells the SDK to exit before quitting the
 * application. Exceptions are passed through to SuperSDKImpl.OnException.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using AthenaSDKV4;

public class Athena_Callback : ICallBackManager
{
    /// <summary>
    /// Maps callback function names to handler numbers. All five pay variants share handler 4, so
    /// they go through the one OnPay path.
    /// </summary>
    static Dictionary<string, int> funcNameToHandler;

    /// <summary>
    /// 回调函数
    /// </summary>
    /// <param name="moduleName">
    /// 模块
    /// </param>
    /// <param name="funcName">
    /// 函数名
    /// </param>
    /// <param name="result">
    /// 返回值,参照demo嵌入文档
    /// </param>
    public void OnCallBack(string moduleName, string funcName, string result)
    {
        Debug.Log("---------------Athena CallBack ---------------------");
        Debug.Log("moduleName:" + moduleName);
        Debug.Log("funcName:" + funcName);
        Debug.Log("result:" + result);
        // Callbacks from any other module, or with a null or unlisted funcName, are only logged.
        if (moduleName.Equals("platform"))
        {
            if (funcName != null)
            {
                // The table is filled only once, so later callbacks reuse the same dictionary and
                // never repeat the Add calls.
                if (funcNameToHandler == null)
                {
                    funcNameToHandler = new Dictionary<string, int>(10);
                    funcNameToHandler.Add("init", 0);
                    funcNameToHandler.Add("login", 1);
                    funcNameToHandler.Add("logout", 2);
                    funcNameToHandler.Add("exit", 3);
                    funcNameToHandler.Add("pay", 4);
                    funcNameToHandler.Add("egamePay", 4);
                    funcNameToHandler.Add("mobilePay", 4);
                    funcNameToHandler.Add("mobilemmPay", 4);
                    funcNameToHandler.Add("unicomPay", 4);
                    funcNameToHandler.Add("otherFunction", 5);
                }
                int handler;
                // For example, "mobilePay" finds 4 and goes to OnPay, while a name that is not in
                // the table finds nothing and no handler runs.
                if (funcNameToHandler.TryGetValue(funcName, out handler))
                {
                    switch (handler)
                    {
                        case 0:
                            OnInit(result);
                            break;
                        case 1:
                            OnLogin(result);
                            break;
                        case 2:
                            OnLogout(result);
                            break;
                        case 3:
                            OnExit(result);
                            break;
                        case 4:
                            OnPay(result);
                            break;
                        case 5:
                            OnCallSpecial(result);
                            break;
                    }
                }
            }
        }
    }

    private void OnInit(string result)
    {
        Debug.Log("---------------Athena initCallBack ---------------------");
        JsonData jsonObj = JsonMapper.ToObject(result);
        // Any code other than 1 counts as an init failure.
        int resultCode = (int)jsonObj["code"];
        if (resultCode == 1)
        {
            SuperSDKImpl.OnInitSuccess();
        }
        else
        {
            SuperSDKImpl.OnInitFailed();
        }
    }

    private void OnLogin(string result)
    {
        Debug.Log("---------------Athena loginCallBack ---------------------");
        JsonData jsonObj = JsonMapper.ToObject(result);
        int resultCode = (int)jsonObj["code"];
        string msg = jsonObj["msg"].ToString();
        if (resultCode == 1)
        {
            // The data node is serialised and parsed again into a separate JsonData before its
            // fields are read.
            JsonData userDataJson = JsonMapper.ToObject(JsonMapper.ToJson(jsonObj["data"]));
            // A non-null osdk_ticket holds Base64 text that decodes to JSON, and that JSON's
            // osdk_user_id becomes Athena_Variable.user_id.
            if (userDataJson["osdk_ticket"] != null)
            {
                string strResult = StringUtil.Base64ToCommonString(userDataJson["osdk_ticket"].ToString());
                Debug.Log("base64 to common:" + strResult);
                Athena_Variable.user_id = JsonMapper.ToObject(strResult)["osdk_user_id"].ToString();
            }
            SuperSDKImpl.OnLoginSuccess();
        }
        else
        {
            SuperSDKImpl.OnLoginFailed();
        }
    }

    private void OnLogout(string result)
    {
        Debug.Log("---------------Athena logoutCallBack ---------------------");
        JsonData jsonObj = JsonMapper.ToObject(result);
        int resultCode = (int)jsonObj["code"];
        // Only a successful logout resets GameData and notifies SuperSDKImpl; any other code does
        // nothing.
        if (resultCode == 1)
        {
            GameData.getInstance().DicReset();
            SuperSDKImpl.OnLogout();
        }
    }

    private void OnPay(string result)
    {
        Debug.Log("---------------Athena payCallBack ---------------------");
        JsonData jsonObj = JsonMapper.ToObject(result);
        int resultCode = (int)jsonObj["code"];
        string msg = jsonObj["msg"].ToString();
        if (resultCode == 1)
        {
            JsonData payData = JsonMapper.ToObject(JsonMapper.ToJson(jsonObj["data"]));
            // The payment's productId is passed as cpOrderId and its amount as price, all as
            // strings.
            string orderId = payData["orderId"].ToString();
            string cpOrderId = payData["productId"].ToString();
            string price = payData["amount"].ToString();
            SuperSDKImpl.OnPaySuccess(orderId, cpOrderId, price);
        }
        else
        {
            SuperSDKImpl.OnPayFailed();
        }

    }

    private void OnExit(string result)
    {
        Debug.Log("---------------Athena exitCallBack ---------------------");
        JsonData jsonObj = JsonMapper.ToObject(result);
        int resultCode = (int)jsonObj["code"];
        // On code 1 the SDK's platform exitGame function is invoked with no arguments and the
        // Unity application quits; other codes leave the game running.
        if (resultCode == 1)
        {
            AthenaSDK.getInstance().Invoke("platform", "exitGame", null);
            Application.Quit();
        }
    }

    private void OnCallSpecial(string result)
    {
        Debug.Log("---------------Athena callSpecialCallBack ---------------------");
        // The raw result string goes to SuperSDKImpl without parsing.
        SuperSDKImpl.OnCallSpecial(result);
    }

    public void OnException(int code, string msg)
    {
        Debug.Log("---------------Athena execptionCallBack ---------------------");
        Debug.Log("execption code:" + code);
        Debug.Log("execption msg:" + msg);
        // This is forwarded to SuperSDKImpl whatever the module.
        SuperSDKImpl.OnException(code, msg);
    }

}
