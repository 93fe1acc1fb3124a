using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs each callback once, in Update, when its delay has passed. A timer added under a name
/// that is still waiting replaces it.
/// </summary>
public class TimerManager : MonoBehaviour
{
    static TimerManager s_instance;

    Dictionary<string, KeyValuePair<float, Action>> m_timers = new Dictionary<string, KeyValuePair<float, Action>>();

    public static TimerManager Instance
    {
        get
        {
            if (s_instance == null) s_instance = new GameObject("TimerManager").AddComponent_<TimerManager>();
            return s_instance;
        }
    }

    public void AddDelayTimer(string name, float delay, Action callback)
    {
        m_timers[name] = new KeyValuePair<float, Action>(Time.time + delay, callback);
    }

    void Update()
    {
        foreach (string name in new List<string>(m_timers.Keys))
        {
            KeyValuePair<float, Action> timer;
            if (m_timers.TryGetValue(name, out timer) && Time.time >= timer.Key)
            {
                m_timers.Remove(name);
                timer.Value();
            }
        }
    }
}
