/*
 * Loads the server ids on the first read of Singleton, mapping the ServerId and ServerIdAndroid
 * keys of LocalUpdateInfo.json onto the public fields. Later reads return that same object and
 * never read the file again.
 */
using System.IO;
using LitJson;
using UnityEngine;

namespace hotupdate
{
    /// <summary>
    /// The server ids, read from StreamingAssets/LocalUpdateInfo.json.
    /// </summary>
    public class LocalUpdateInfo
    {
        static LocalUpdateInfo s_instance;

        public string ServerId;
        public string ServerIdAndroid;

        public static LocalUpdateInfo Singleton
        {
            get
            {
                if (s_instance == null) s_instance = JsonMapper.ToObject<LocalUpdateInfo>(File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "LocalUpdateInfo.json")));
                return s_instance;
            }
        }
    }
}
