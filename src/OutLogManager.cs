/*
 * Shows recent Unity log output on screen in red, newest first. It subscribes to
 * Application.logMessageReceived in Awake and draws the buffered lines on every OnGUI pass. Each
 * entry is prefixed with the game time to four decimals and the log type.
 */
using UnityEngine;
using System.Collections.Generic;  

public class OutLogManager : MonoBehaviour {

    /// <summary>
    /// Awake sets this to the most recently woken instance.
    /// </summary>
    static OutLogManager s_instance;

    List<string> m_screenLogLines = new List<string>(40); 
	
    void Awake () 
    {
        s_instance = this;
		Application.logMessageReceived += HandleLog;  
      Debug.Log("Hello, I am Cytera Log!"); 
    }

    void OnDestroy()
    {
        // Unsubscribing stops a destroyed instance from receiving log messages.
        Application.logMessageReceived -= HandleLog;
    }

    void OnGUI()
    {
        WriteScreenLog();
    }

    void HandleLog(string logString, string stackTrace, LogType type) 
	{  
        // The oldest line is dropped before adding, so the buffer never exceeds 30. At 30 lines,
        // entry 0 is removed and the new line is added last.
        if (m_screenLogLines.Count >= 30)
        {
            m_screenLogLines.RemoveAt(0);
        }
        string sLogString = string.Format("{0:f4}:[{1}]{2}", Time.time, type.ToString(), logString);
        // Errors and exceptions also carry the stack trace after a dashed separator.
        if (type == LogType.Error || type == LogType.Exception)
        {
            //报错时，记下调用栈
            sLogString = string.Format("{0:f4}:[{1}]{2}------------------{3}", Time.time, type.ToString(), logString, stackTrace);
        }
        m_screenLogLines.Add(sLogString);
	}  

    void WriteScreenLog()
    {
        GUI.color = Color.red;
        for (int i =  m_screenLogLines.Count - 1; i >= 0; --i)
        {
            GUILayout.Label(m_screenLogLines[i]);
        }
    }
    /// <summary>
    /// 清除屏幕上的log;
    /// </summary>
    public void ClearScreenLog()
    {
        m_screenLogLines.Clear();
    }
}
