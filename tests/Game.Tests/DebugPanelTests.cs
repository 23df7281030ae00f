/*
 * Checks the hidden debug panel and the crosshair drag by driving the started scene through Host
 * taps, drags, typed input and frame steps. The panel is expected to open only after the full
 * OpenPanel sequence: left three and right three, done twice. Its Change and Next buttons then set
 * the shown level. Each test starts the StartUp scene itself and reads results back from scene
 * objects, the game singleton and the captured log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class DebugPanelTests : GameTest
    {
        /// <summary>
        /// One half of the opening sequence: three left taps, then three right taps.
        /// </summary>
        static void Half()
        {
            Tap("btn_Left", 3);
            Tap("btn_Right", 3);
        }

        static void OpenPanel()
        {
            Host.Start("StartUp");
            Host.Frame();
            Half();
            Half();
        }

        [Fact]
        public void ADragMovesTheCrosshairOnItsAxis()
        {
            Host.Start("StartUp");
            Host.Frame();
            // A drag of 100 pixels along y must move both the crosshair and its Y marker by
            // exactly 100, checked to three decimals.
            float y = Screen("frontsight").y;
            Host.Drag(new Vector2(540, 960), new Vector2(540, 1060));
            Assert.Equal(y + 100, Screen("frontsight").y, 3);
            Assert.Equal(y + 100, Screen("frontsight_Y").y, 3);

            // After one shoot tap, the same kind of drag along x moves the crosshair and its X
            // marker instead.
            Tap("btn_Shoot");
            float x = Screen("frontsight").x;
            Host.Drag(new Vector2(540, 960), new Vector2(640, 960));
            Assert.Equal(x + 100, Screen("frontsight").x, 3);
            Assert.Equal(x + 100, Screen("frontsight_X").x, 3);
        }

        [Fact]
        public void TheCodeOpensThePanelAndChangeJumpsToTheTypedLevelWrapped()
        {
            OpenPanel();
            Assert.True(Host.Type("InputChange", "5"));
            Tap("btn_Change");
            Host.Frame();

            Assert.Equal("5", Ui<Text>("Text_nowLevel").text);
            // Typing 5 shows 5, but the action level in the game data is 2 and the camera goes to
            // (10, 0, 0), so the shown number and the data level differ.
            Assert.Equal(2, Game.m_GameDataMgr.m_ActionLevel);
            Assert.Equal(new Vector3(10, 0, 0), Game.m_GameMgr.m_CameraMgr.m_Camera.transform.position);
        }

        [Fact]
        public void AnEmptyEntryIsLoggedAndChangesNothingWhileNextGoesOn()
        {
            OpenPanel();
            Tap("btn_Change");
            Host.Frame();
            // Change with nothing typed logs a FormatException and leaves the level at 1, yet Next
            // still advances it from 1 to 2.
            Assert.Contains(Log, line => line.StartsWith("FormatException"));
            Assert.Equal("1", Ui<Text>("Text_nowLevel").text);

            Tap("btn_Next");
            Host.Frame();
            Assert.Equal("2", Ui<Text>("Text_nowLevel").text);
        }

        [Fact]
        public void AWrongCodeOrAPauseOfTwoSecondsOpensNothing()
        {
            Host.Start("StartUp");
            Host.Frame();
            // Left 3, right 4, left 3, right 2 is one right tap off in each half, so no panel may
            // appear.
            Half();
            Tap("btn_Right");
            Tap("btn_Left", 3);
            Tap("btn_Right", 2);
            Assert.Null(GameObject.Find("GMUI(Clone)"));

            // A 2.1-second pause between halves keeps the panel closed even when each half is
            // right; only two halves in a row after the last pause open it.
            Host.Wait(2.1f);
            Half();
            Host.Wait(2.1f);
            Half();
            Assert.Null(GameObject.Find("GMUI(Clone)"));
            Half();
            Assert.NotNull(GameObject.Find("GMUI(Clone)"));
        }
    }
}
