/*
 * Starts the StartUp scene and checks the first second of play: table load, music, the SDK event
 * and one banner attempt. It also checks the level labels, the score slider, the ball position
 * from the level 1 table row and the login day count. A second start on the same day leaves the
 * count at 1. A third start under a German culture checks that the ball position string is parsed
 * the same way whatever the culture's decimal separator.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void StartSetsTheSavedLevelAndCountsTheLoginDayOnce()
        {
            Host.Start("StartUp");
            Host.Wait(1.1f);

            Assert.Contains("Init Table...............", Log);
            Assert.Contains("AudioSource plays bg2 (loop)", Log);
            Assert.Contains("GSdk MyEvent GameAction GameAction", Log);
            Assert.Single(Log, "InitBanner");
            Assert.Equal("1", Ui<Text>("Text_nowLevel").text);
            Assert.Equal("2", Ui<Text>("Text_nextLevel").text);
            Assert.Equal(0.1295f, Ui<Slider>("Slider_score").value);
            Assert.Equal(new Vector3(0, -1, 2), Game.m_GameMgr.m_Ball.m_BallMove.transform.position);
            Assert.Equal(1, Game.m_GameDataMgr.m_LoginDays);

            Host.Start("StartUp");
            Assert.Equal(1, Game.m_GameDataMgr.m_LoginDays);

            var row = TableMgr.Instance.GetAction(1);
            var culture = CultureInfo.CurrentCulture;
            // The shared table row and the culture change for this start only and are put back in
            // finally, so later tests see the original values.
            row.BallPosition = "0,-1.5,2";
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // In de-DE the decimal separator is a comma, so -1.5 is read correctly only if
                // parsing does not follow the current culture.
                Host.Start("StartUp");
                Assert.Equal(new Vector3(0, -1.5f, 2), Game.m_GameMgr.m_Ball.m_BallMove.transform.position);
            }
            finally
            {
                row.BallPosition = "0,-1,2";
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
