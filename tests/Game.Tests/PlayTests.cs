/*
 * Plays whole rounds through the host: aiming, shooting, missing, breaking windows and clearing a
 * level. Tests advance time with Frame and Wait, then check scene objects, the game singleton's
 * state and the ordered log of sounds and SDK calls. Two tests build windows with the base class
 * helper. One calls breakWin directly; the other leaves a second window in a throw's path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PlayTests : GameTest
    {
        [Fact]
        public void AimSweepsXLocksItOnTheFirstTapThenSweepsYAndKeyAShoots()
        {
            Host.Start("StartUp");
            float far = 0;
            for (int i = 0; i < 180; i++)
            {
                Host.Frame();
                // Keeps the signed offset from the screen centre at x 540 with the largest
                // magnitude over 180 frames; the range 490 to 496 means the sweep's far point is
                // on the right.
                far = Mathf.Abs(Screen("frontsight_X").x - 540) > Mathf.Abs(far) ? Screen("frontsight_X").x - 540 : far;
            }
            Assert.InRange(far, 490f, 496f);

            float x = Screen("frontsight").x;
            Tap("btn_Shoot");
            Assert.NotNull(GameObject.Find("Image_Y"));
            // Right after the first tap the crosshair sits at the locked x with y at 960; 0.3
            // seconds later y has moved while x has not.
            Host.Wait(0.15f);
            Assert.Equal(new Vector3(x, 960, 0), Screen("frontsight"));
            Host.Wait(0.3f);
            Assert.Equal(x, Screen("frontsight").x);
            Assert.NotEqual(960f, Screen("frontsight").y);

            // Key A acts as the shot, and the Root object is gone 0.25 seconds later.
            Host.Key(KeyCode.A);
            Host.Wait(0.25f);
            Assert.Null(GameObject.Find("Root"));
        }

        [Fact]
        public void ABreakPlaysTheSoundsMovesTheCameraAndResetsTheCrosshairWhileTheLevelGoesOn()
        {
            StartOn(2);
            Host.Frame();
            Tap("btn_Shoot", 2);
            Host.Wait(3f);

            // Filtering the log to these lines and keeping first occurrences checks that each one
            // appears, and in this order, whatever else is logged between them.
            var steps = new[] { "AudioSource plays throw", "AudioSource plays glass", "GSdk Shake 100 1", "end", "Stay" };
            Assert.Equal(steps, Log.Where(steps.Contains).Distinct());
            // Child 0 is the glass, which a break switches off.
            Assert.False(GameObject.Find("Window2").transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(1, Game.m_GameMgr.BreakNumer);
            // One break on level 2 puts the score slider at 0.5 and the camera at (10, 0, 0), with
            // the crosshair back and no result view opened.
            Assert.Equal(0.5f, Ui<Slider>("Slider_score").value, 4);
            Assert.Equal(new Vector3(10, 0, 0), Game.m_GameMgr.m_CameraMgr.m_Camera.transform.position);
            Assert.NotNull(GameObject.Find("frontsight"));
            Assert.Null(GameObject.Find("ResultUI(Clone)"));
        }

        [Fact]
        public void AMissShowsTheLabelAndResetsAfterOneSecond()
        {
            Host.Start("StartUp");
            Host.Wait(1f);
            Tap("btn_Shoot", 2);
            Host.Wait(0.3f);
            Assert.NotNull(GameObject.Find("lbl_Miss"));
            // Find skips inactive objects, so null here means the crosshair is hidden while the
            // miss label shows.
            Assert.Null(GameObject.Find("frontsight"));

            // At 1.2 seconds after the shot the crosshair is back at the screen centre (540, 960)
            // and no break has been counted.
            Host.Wait(0.9f);
            Assert.Equal(new Vector3(540, 960, 0), Screen("frontsight"));
            Assert.Equal(0, Game.m_GameMgr.BreakNumer);
            Assert.Equal("1", Ui<Text>("Text_nowLevel").text);

            Host.Wait(1f);
            Tap("btn_Shoot", 2);
            Host.Wait(0.7f);
            // Calls Shoot with the screen centre directly, which the test expects to hit a window
            // and count one break.
            Game.m_GameMgr.m_Ball.m_BallMove.Shoot(new Vector3(540, 960, 0));
            Host.Wait(1.5f);
            Assert.Equal(1, Game.m_GameMgr.BreakNumer);
        }

        [Fact]
        public void ClearingTheLevelShowsTheResultAndStartsTheNextLevelWhichSurvivesARestart()
        {
            StartOn(3);
            Host.Frame();
            Tap("btn_Shoot", 2);
            Host.Wait(3.7f);
            // At 3.7 seconds after the shots on level 3 the result shows LEVEL3; 0.6 seconds later
            // level 4 has started with the camera back at the origin.
            Assert.Equal("LEVEL3", Ui<Text>("level").text);

            Host.Wait(0.6f);
            Assert.Equal("4", Ui<Text>("Text_nowLevel").text);
            Assert.Equal(Vector3.zero, Game.m_GameMgr.m_CameraMgr.m_Camera.transform.position);
            // Restarting the scene must still show level 4.
            Host.Start("StartUp");
            Assert.Equal("4", Ui<Text>("Text_nowLevel").text);
        }

        [Fact]
        public void BreakingKeepsOnlyEdgePiecesUnlessAFertilizermanStands()
        {
            Host.Start("StartUp");
            var window = Window("W", new Vector3(0, 50, 0), 4);
            window.AddComponent<breakWin>().Breaks();

            Assert.False(window.transform.GetChild(0).gameObject.activeSelf);
            foreach (Transform piece in window.transform)
            {
                if (piece.tag == "window")
                {
                    continue;
                }
                Assert.True(piece.gameObject.activeSelf);
                var body = piece.GetComponent<Rigidbody>();
                // Pieces sit on whole coordinates 0 to 3, so an x or y divisible by 3 marks the
                // border. Inner pieces such as piece5 at (1, 1) must have a Rigidbody with
                // gravity; border pieces pass either way.
                bool edge = piece.localPosition.x % 3 == 0 || piece.localPosition.y % 3 == 0;
                Assert.True(edge || (body != null && body.useGravity), piece.name);
            }

            var other = Window("F", new Vector3(0, -50, 0), 3);
            // With a fertilizerman child, every piece gets a Rigidbody while the glass and the
            // fertilizerman get none.
            new GameObject("fertilizerman").transform.SetParent(other.transform, false);
            other.AddComponent<breakWin>().Breaks();
            foreach (Transform piece in other.transform)
            {
                Assert.Equal(piece.name.StartsWith("piece"), piece.GetComponent<Rigidbody>() != null);
            }
        }

        [Fact]
        public void OneThrowBreaksOneWindowEvenWhenItPassesTwo()
        {
            Host.Start("StartUp");
            // The glass sits at local (1, 1, 0), so this extra pane is centred at world (0, 0,
            // 10).
            var twin = Window("Twin", new Vector3(-1, -1, 10), 3);
            Host.Frame();
            Tap("btn_Shoot", 2);
            Host.Wait(2f);

            Assert.Equal(1, Game.m_GameMgr.BreakNumer);
            // Exactly one of the two panes must be switched off.
            Assert.NotEqual(GameObject.Find("Window1").transform.GetChild(0).gameObject.activeSelf, twin.transform.GetChild(0).gameObject.activeSelf);
        }
    }
}
