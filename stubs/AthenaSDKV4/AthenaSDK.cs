// Stand-in for the Athena SDK (sign-in and store service): it signs in this machine's user, answers
// price queries from its own list, takes no payment, and sends each answer to the callback object.
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

namespace AthenaSDKV4
{
    public interface ICallBackManager
    {
        void OnCallBack(string moduleName, string funcName, string result);
        void OnException(int code, string msg);
    }

    public class AthenaSDK
    {
        static AthenaSDK s_instance;
        static readonly Dictionary<string, string> s_prices = new Dictionary<string, string>
        {
            { "gem_60", "$0.99" }, { "gem_300", "$4.99" }, { "gem_980", "$14.99" }, { "gem_1980", "$29.99" }
        };
        internal ICallBackManager callBackManager;
        string m_callbackObject;

        public static AthenaSDK getInstance()
        {
            if (s_instance == null) s_instance = new AthenaSDK();
            return s_instance;
        }

        public void Init(ICallBackManager callBackManager, string callbackObject)
        {
            this.callBackManager = callBackManager;
            m_callbackObject = callbackObject;
            Answer("init", Result(1, "init success"));
        }

        public void Invoke(string moduleName, string funcName, string param)
        {
            Debug.Log("AthenaSDK " + moduleName + "." + funcName + " " + param);
            switch (funcName)
            {
                case "login":
                    JsonData ticket = new JsonData();
                    ticket["osdk_user_id"] = Environment.UserName;
                    JsonData login = Result(1, "login success");
                    login["data"] = new JsonData();
                    login["data"]["osdk_ticket"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(ticket.ToJson()));
                    Answer(funcName, login);
                    break;
                case "otherFunction":
                    JsonData prices = new JsonData();
                    prices.SetJsonType(JsonType.Object);
                    foreach (string id in param.Split(','))
                    {
                        if (s_prices.ContainsKey(id)) prices[id] = s_prices[id];
                    }
                    Answer(funcName, prices);
                    break;
                case "enterGame":
                case "createRole":
                case "enterMainMenu":
                case "exitGame":
                    break;
                default:
                    Send(Result(404, "no function " + moduleName + "." + funcName));
                    break;
            }
        }

        static JsonData Result(int code, string msg)
        {
            JsonData result = new JsonData();
            result["code"] = code;
            result["msg"] = msg;
            return result;
        }

        void Answer(string funcName, JsonData result)
        {
            JsonData message = new JsonData();
            message["moduleName"] = "platform";
            message["funcName"] = funcName;
            message["result"] = result.ToJson();
            Send(message);
        }

        void Send(JsonData message)
        {
            GameObject.Find(m_callbackObject).SendMessage("CallBack", message.ToJson());
        }
    }

    public class AndroidCallAthenaSDK
    {
        static AndroidCallAthenaSDK s_instance;

        public static AndroidCallAthenaSDK getInstance()
        {
            if (s_instance == null) s_instance = new AndroidCallAthenaSDK();
            return s_instance;
        }

        public void CallBack(string msg)
        {
            JsonData message = JsonMapper.ToObject(msg);
            ICallBackManager callBackManager = AthenaSDK.getInstance().callBackManager;
            if (message.ContainsKey("code"))
            {
                callBackManager.OnException((int)message["code"], message["msg"].ToString());
            }
            else
            {
                callBackManager.OnCallBack(message["moduleName"].ToString(), message["funcName"].ToString(), message["result"].ToString());
            }
        }
    }
}

namespace AthenaSDKV4.Classes
{
    public class RoleParams
    {
        public string roleId, roleName, roleLevel, vip, serverName, opSid, serverId;
    }
}
