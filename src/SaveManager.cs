/*
 * Keeps one flag, whether the role was created, in save.json in the persistent data folder. The
 * first read of Instance loads the flag if the file exists and leaves it false otherwise. Every
 * set of IsCreatedRole writes the new value at once, replacing the whole file.
 */
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The save: save.json under Application.persistentDataPath holds whether the role was created.
/// </summary>
public class SaveManager
{
    static SaveManager s_instance;

    bool m_isCreatedRole;

    static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "save.json"); }
    }

    public static SaveManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new SaveManager();
                if (File.Exists(SavePath)) s_instance.m_isCreatedRole = (bool)JsonMapper.ToObject(File.ReadAllText(SavePath))["IsCreatedRole"];
            }
            return s_instance;
        }
    }

    public bool IsCreatedRole
    {
        get { return m_isCreatedRole; }
        set
        {
            m_isCreatedRole = value;
            JsonData save = new JsonData();
            save["IsCreatedRole"] = value;
            File.WriteAllText(SavePath, save.ToJson());
        }
    }
}
