using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test starts with empty PlayerPrefs and collects what is logged.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly List<string> Log = new List<string>();

        protected GameTest()
        {
            PlayerPrefs.DeleteAll();
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            Log.Add(condition);
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
        }

        protected static Singleton Game => Singleton.Instance;

        protected static T Ui<T>(string name) => GameObject.Find(name).GetComponent<T>();

        protected static Vector3 Screen(string name) => GameObject.Find(name).transform.position;

        protected static void Tap(string name, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Assert.True(Host.Tap(name), "no active " + name);
            }
        }
    }
}
