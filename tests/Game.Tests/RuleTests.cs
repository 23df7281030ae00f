using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RuleTests : GameTest
    {
        [Fact]
        public void EventMgrAddsOnceDropsTheLastListenerAndLetsOneRemoveItselfDuringDispatch()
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
            events.DisEvent(EventName.Up, 1);
            Assert.Contains("请勿重复添加", Log);

            events.AddEvent(EventName.Down, self);
            events.AddEvent(EventName.Down, a);
            events.DisEvent(EventName.Down, 2);
            events.DisEvent(EventName.Down, 3);
            Assert.Equal(new[] { "a1", "self", "a3" }, calls);

            events.RemoveEvent(EventName.Up, a);
            events.RemoveEvent(EventName.Up, a);
            Assert.Contains("未找到此事件-Up", Log);
        }

        static string Day(DateTime day) => JsonUtility.ToJson(new TimeData { Year = day.Year, Mouth = day.Month, Day = day.Day });

        [Fact]
        public void GameDataMgrCountsDaysAndReadsCachedValuesFromPlayerPrefs()
        {
            Host.Start("StartUp");
            PlayerPrefs.DeleteAll();
            var data = new GameDataMgr();
            PlayerPrefs.SetString(PrefsKey.LoginData.ToString(), Day(DateTime.Now.AddDays(-1)));
            Assert.False(data.IsLogin());
            PlayerPrefs.SetString(PrefsKey.LoginData.ToString(), Day(DateTime.Now.AddDays(1)));
            Assert.True(data.IsLogin());

            Assert.True(data.IsGetNoAdsReward());
            data.m_IsNoAds = true;
            Assert.False(data.IsGetNoAdsReward());
            data.GetNoAdsReward();
            Assert.True(data.IsGetNoAdsReward());

            PlayerPrefs.SetString(PrefsKey.Coin.ToString(), "42");
            PlayerPrefs.SetInt(PrefsKey.Music.ToString(), 0);
            Assert.Equal(42, data.m_Coin);
            Assert.False(data.m_MusicOpen);
            Assert.Equal(1, data.m_ActionLevel);
        }

        [Fact]
        public void TableMgrKeepsTheFirstRowOfALevelAndAnswersNullForAMissingTable()
        {
            Host.Start("StartUp");
            var rows = TableMgr.Instance.GetActionList();
            rows.Add(new Td_Action.Param { Level = 1, Camera = "second" });
            try
            {
                var tables = new TableMgr();
                tables.Init();
                Assert.Equal("Camera1", tables.GetAction(1).Camera);
            }
            finally
            {
                rows.RemoveAt(rows.Count - 1);
            }
            Assert.Null(TableMgr.Instance.GetTable<Td_Action>("Missing"));
            Assert.Contains("Table Error---------Missing", Log);
        }

        [Fact]
        public void GutilFormatsNumbersColoursAndRanks()
        {
            Assert.Equal(new[] { "999", "1.5K", "2.5M", "3.0B", "" }, Array.ConvertAll(new[] { 999f, 1500f, 2.5e6f, 3e9f, 2e18f }, Gutil.ConvertNum));
            Assert.Equal(new[] { "9999", "12.3K", "10.0AA" }, Array.ConvertAll(new[] { 9999f, 12345f, 1e13f }, Gutil.ConvertLongNum));
            Assert.Equal(new[] { ">10000", "10000", ">5000", ">1000", "999" }, Array.ConvertAll(new[] { 10001, 10000, 5000, 1000, 999 }, Gutil.GetRankInfo));

            var orange = Gutil.StringToColor("FF8000");
            Assert.Equal((1f, 128 / 255f, 0f, 1f), (orange.r, orange.g, orange.b, orange.a));
            Assert.Equal(0f, Gutil.StringToColor("").a);
        }

        [Fact]
        public void FindChirdInParentSearchesEachChildsSubtreeBeforeTheNextSibling()
        {
            var root = new GameObject("root");
            var first = new GameObject("first");
            var deep = new GameObject("target");
            var shallow = new GameObject("target");
            first.transform.SetParent(root.transform);
            deep.transform.SetParent(first.transform);
            shallow.transform.SetParent(root.transform);

            Assert.Same(deep, Gutil.FindChirdInParent("target", root.transform));
            Assert.Null(Gutil.FindChirdInParent("none", root.transform));
        }

        [Fact]
        public void ColorHsvConvertsBothWays()
        {
            var hsv = ColorHsv.RGBToHSV(new Color(1f, 0.5f, 0f, 0.3f));
            Assert.Equal((30f / 360f, 1f, 1f), (MathF.Round(hsv.H, 4), hsv.S, hsv.V), (x, y) => Math.Abs(x.Item1 - y.Item1) < 1e-3 && x.Item2 == y.Item2 && x.Item3 == y.Item3);
            var rgb = ColorHsv.HSVToRGB(hsv);
            Assert.Equal((1f, 0.5f, 0f, 1f), (rgb.r, rgb.g, rgb.b, rgb.a));
        }
    }
}
