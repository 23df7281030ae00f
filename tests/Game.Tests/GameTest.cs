/*
 * Base class for the game tests: xUnit builds a new instance for each test, so the constructor
 * wipes PlayerPrefs, pins the UI culture to en-US and starts recording log messages, and Dispose
 * stops the recording. Helpers start the scene on a saved level, look up scene objects by name,
 * build a test window of glass and pieces, and tap buttons with an assertion on each tap. Parallel
 * runs are turned off for the assembly because tests share PlayerPrefs, the static Host and the
 * game singleton.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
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
        /// <summary>
        /// Only the message text of each log entry is kept, not its stack trace or log type.
        /// </summary>
        protected readonly List<string> Log = new List<string>();

        protected GameTest()
        {
            PlayerPrefs.DeleteAll();
            // Sets both the default and the current thread's UI culture, so a language taken from
            // the system culture is the same on every machine.
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            Application.logMessageReceived += OnLog;
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            Log.Add(condition);
        }

        public void Dispose()
        {
            // Without this unsubscribe, earlier test instances would keep adding every later
            // message to their own lists.
            Application.logMessageReceived -= OnLog;
        }

        protected static Singleton Game => Singleton.Instance;

        /// <summary>
        /// Starts on that level, as if it had been reached and saved before.
        /// </summary>
        protected static void StartOn(int level)
        {
            // Both keys get the same level before the scene starts.
            PlayerPrefs.SetInt("curActionLevel", level);
            PlayerPrefs.SetInt(PrefsKey.ActionLevel.ToString(), level);
            Host.Start("StartUp");
        }

        /// <summary>
        /// GameObject.Find only returns active objects, so an inactive or absent name throws
        /// NullReferenceException here.
        /// </summary>
        protected static T Ui<T>(string name) => GameObject.Find(name).GetComponent<T>();

        protected static Vector3 Screen(string name) => GameObject.Find(name).transform.position;

        /// <summary>
        /// A parent holding a pane tagged window and shards on a grid, like the scene's windows.
        /// </summary>
        protected static GameObject Window(string name, Vector3 position, int side)
        {
            var window = new GameObject(name);
            window.transform.position = position;
            // The glass is child 0, which the tests read as the pane; it sits at the grid centre,
            // for side 4 at (1.5, 1.5, 0).
            var glass = new GameObject("glass") { tag = "window" };
            glass.transform.SetParent(window.transform, false);
            glass.transform.localPosition = new Vector3((side - 1) / 2f, (side - 1) / 2f, 0);
            glass.AddComponent<BoxCollider>().size = new Vector3(2, 2, 0.1f);
            for (int i = 0; i < side * side; i++)
            {
                var piece = new GameObject("piece" + i);
                piece.transform.SetParent(window.transform, false);
                // Piece i goes to column i % side and row i / side with integer division, so for
                // side 4 piece 5 lands at (1, 1, 0).
                piece.transform.localPosition = new Vector3(i % side, i / side, 0);
            }
            return window;
        }

        protected static void Tap(string name, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                // Stops at the first tap that fails and names the object in the message.
                Assert.True(Host.Tap(name), "no active " + name);
            }
        }
    }
}
