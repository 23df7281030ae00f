/*
 * Unit checks of EventMgr, GameDataMgr and TableMgr, built directly, with Host.Start first where
 * they need the started scene. EventMgr must refuse a duplicate handler with a logged warning and
 * let a handler remove itself while it is being dispatched. GameDataMgr reads login and music
 * values from PlayerPrefs. TableMgr keeps the first row per level and returns null with a log line
 * for an unknown table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RuleTests : GameTest
    {
        [Fact]
        public void EventMgrAddsOnceAndLetsOneRemoveItselfDuringDispatch()
        {
            var events = new EventMgr();
            var calls = new List<string>();
            EventMgr.EventCallBack a = (id, param) => calls.Add("a" + param);
            EventMgr.EventCallBack self = null;
            self = (id, param) =>
            {
                calls.Add("self");
                events.RemoveEvent(EventName.Down, self);
            };

            events.AddEvent(EventName.Up, a);
            events.AddEvent(EventName.Up, a);
            // One dispatch yields only a1, proving the second AddEvent of the same handler was
            // refused with the logged warning.
            events.DisEvent(EventName.Up, 1);
            Assert.Contains("请勿重复添加", Log);

            events.AddEvent(EventName.Down, self);
            events.AddEvent(EventName.Down, a);
            // Here self runs first and removes itself, yet a still runs in the same dispatch; the
            // next dispatch reaches only a.
            events.DisEvent(EventName.Down, 2);
            events.DisEvent(EventName.Down, 3);
            Assert.Equal(new[] { "a1", "self", "a2", "a3" }, calls);
        }

        /// <summary>
        /// Serialises a date as TimeData JSON, with the month in the Mouth field, as stored under
        /// the login key.
        /// </summary>
        static string Day(DateTime day) => JsonUtility.ToJson(new TimeData { Year = day.Year, Mouth = day.Month, Day = day.Day });

        [Fact]
        public void GameDataMgrCountsDaysAndReadsCachedValuesFromPlayerPrefs()
        {
            Host.Start("StartUp");
            // Clears what the start wrote, so the login and music keys begin empty.
            PlayerPrefs.DeleteAll();
            var data = new GameDataMgr();
            PlayerPrefs.SetString(PrefsKey.LoginData.ToString(), Day(DateTime.Now.AddDays(-1)));
            Assert.False(data.IsLogin());
            PlayerPrefs.SetString(PrefsKey.LoginData.ToString(), Day(DateTime.Now.AddDays(1)));
            Assert.True(data.IsLogin());

            PlayerPrefs.SetInt(PrefsKey.Music.ToString(), 0);
            // m_MusicOpen reflects a music pref written after the GameDataMgr was built, with 0
            // reading as off.
            Assert.False(data.m_MusicOpen);
        }

        [Fact]
        public void TableMgrKeepsTheFirstRowOfALevelAndAnswersNullForAMissingTable()
        {
            Host.Start("StartUp");
            var rows = TableMgr.Instance.GetActionList();
            // The row list is shared with TableMgr.Instance, so the extra level 1 row is removed
            // in finally before other tests read the table.
            rows.Add(new Td_Action.Param { Level = 1, Camera = "second" });
            try
            {
                var tables = new TableMgr();
                tables.Init();
                // A fresh Init over two level 1 rows keeps the first one, Camera1.
                Assert.Equal("Camera1", tables.GetAction(1).Camera);
            }
            finally
            {
                rows.RemoveAt(rows.Count - 1);
            }
            Assert.Null(TableMgr.Instance.GetTable<Td_Action>("Missing"));
            Assert.Contains("Table Error---------Missing", Log);
        }
    }
}
