// Stands in for the Flurry analytics SDK for Unity (IAnalytics, MonoSingleton<T> and Flurry; its
// enums are in src/Analytics/): a session starts with the platform's API key, and each event logged
// in a session is kept (Events) instead of being sent to Flurry.
using System.Collections.Generic;
using UnityEngine;

namespace Analytics
{
    public interface IAnalytics
    {
        void SetLogLevel(LogLevel logLevel);
        void StartSession(string iOSApiKey, string androidApiKey);
        EventRecordStatus BeginLogEvent(string eventName);
    }

    /// <summary>One live component of T, made on first use and kept across scenes.</summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                    if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance.gameObject);
                }
                return instance;
            }
        }
    }

    public class Flurry : MonoSingleton<Flurry>, IAnalytics
    {
        /// <summary>The events logged in this session, by name, in order.</summary>
        public readonly List<string> Events = new List<string>();
        public LogLevel logLevel = LogLevel.CriticalOnly;
        /// <summary>The API key the session runs under; null until a session starts.</summary>
        public string sessionApiKey;

        public void SetLogLevel(LogLevel logLevel)
        {
            this.logLevel = logLevel;
        }

        public void StartSession(string iOSApiKey, string androidApiKey)
        {
            string key = Application.platform == RuntimePlatform.IPhonePlayer ? iOSApiKey : androidApiKey;
            if (string.IsNullOrEmpty(key))
            {
                if (logLevel != LogLevel.None) Debug.LogError("Flurry: no API key for this platform; the session does not start.");
                return;
            }
            sessionApiKey = key;
        }

        public EventRecordStatus BeginLogEvent(string eventName)
        {
            if (sessionApiKey == null) return EventRecordStatus.Failed;
            Events.Add(eventName);
            if (logLevel == LogLevel.All || logLevel == LogLevel.Debug) Debug.Log("Flurry event: " + eventName);
            return EventRecordStatus.Recorded;
        }
    }
}
