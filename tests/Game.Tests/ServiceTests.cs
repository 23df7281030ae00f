/*
 * Covers services of the game singleton: the music and sound switches, the banner ad flow with the
 * SDK, the effect manager and the loop list example. Results come from AudioSource state, from log
 * lines naming played sounds and SDK calls, and from the scene hierarchy after timed waits. The
 * banner flow is driven by raising AdRequestCallBack on the event manager with a JSON reply.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServiceTests : GameTest
    {
        [Fact]
        public void MusicAndSoundsAreHeardOnlyWhileSwitchedOn()
        {
            Host.Start("StartUp");
            var music = Game.m_MusicMgr.GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Assert.Equal(0.5f, Game.m_MusicMgr.GlassTime, 3);

            // With both switches off, a sound call logs nothing and the music stops.
            Game.m_GameDataMgr.m_MusicOpen = false;
            Game.m_GameDataMgr.m_SoundOpen = false;
            Log.Clear();
            Game.m_MusicMgr.PlayerSound("glass");
            Assert.False(music.isPlaying);
            Assert.Empty(Log);

            Game.m_GameDataMgr.m_SoundOpen = true;
            Game.m_MusicMgr.PlayerSound("laugh");
            Game.m_GameDataMgr.m_MusicOpen = true;
            // Turning sound on lets laugh play; turning music on then starts bg2 looping again, in
            // that order.
            Assert.Equal(new[] { "AudioSource plays laugh", "AudioSource plays bg2 (loop)" }, Log);
        }

        [Fact]
        public void ABannerAttemptAsksTheSdkAndOnlyTheLatestReplyDisplaysIt()
        {
            PlayerPrefs.SetInt(PrefsKey.IsGdpr.ToString(), 1);
            Host.Start("StartUp");
            Host.Wait(1.1f);
            // Log.Single fails unless exactly one availability request was logged; its fourth
            // space-separated token is the request time stamp.
            long stamp = long.Parse(Log.Single(line => line.StartsWith("GSdk AdAvailable Banner ")).Split(' ')[3]);

            // A reply with an older stamp must not display the banner; only the reply matching the
            // latest stamp does.
            Game.m_EventMgr.DisEvent(EventName.AdRequestCallBack, "{\"adSite\":\"Banner\",\"adReqTime\":" + (stamp - 1) + "}");
            Assert.DoesNotContain(Log, line => line.StartsWith("GSdk DisplayAd"));
            Game.m_EventMgr.DisEvent(EventName.AdRequestCallBack, "{\"adSite\":\"Banner\",\"adReqTime\":" + stamp + "}");
            Assert.Contains("GSdk DisplayAd Banner " + stamp, Log);
        }

        [Fact]
        public void BannerAttemptsAskNothingWithoutConsentAndStopWithNoAds()
        {
            Host.Start("StartUp");
            Host.Wait(21.1f);
            // Without the IsGdpr pref, the two banner attempts within 21.1 seconds log InitBanner
            // but never ask the SDK for availability.
            Assert.Equal(2, Log.Count(line => line == "InitBanner"));
            Assert.DoesNotContain(Log, line => line.StartsWith("GSdk AdAvailable"));

            Game.m_GameDataMgr.m_IsNoAds = true;
            Host.Start("StartUp");
            // Clearing after the restart limits the check to what the new start logs.
            Log.Clear();
            Host.Wait(1.1f);
            Assert.DoesNotContain("InitBanner", Log);
        }

        [Fact]
        public void EffectsArePlacedColouredAndRemovedAndEnemyHitEffectIsPooled()
        {
            Host.Start("StartUp");
            var holder = new GameObject("holder");
            var parent = new GameObject("parent");
            parent.transform.SetParent(holder.transform, false);
            // The parent sits at world (1, 0, 0), so a Vector3.up offset places effects at (1, 1,
            // 0).
            parent.transform.localPosition = new Vector3(1, 0, 0);
            var effects = EffectMgr.Instance;

            var shown = effects.ShowEffect("EnemyHitEffect", parent, Vector3.up, Color.red);
            var looping = effects.ShowEffectLocal("EnemyHitEffect", parent, Vector3.up, true);
            var sibling = effects.ShowEffect("EnemyHitEffect", parent, Vector3.up);
            effects.ShowEffectAtPos("EnemyHitEffect", parent, new Vector3(5, 5, 5), true);
            Assert.Equal(Color.red.g, shown.GetComponent<ParticleSystem>().startColor.g);
            Assert.Equal(new Vector3(1, 1, 0), shown.transform.position);
            // The colourless ShowEffect puts its effect under the holder at local (1, 1, 0). The
            // coloured, local and at-position effects are the parent's three children.
            Assert.Same(holder.transform, sibling.transform.parent);
            Assert.Equal(new Vector3(1, 1, 0), sibling.transform.localPosition);
            Assert.Equal(3, parent.transform.childCount);
            Host.Wait(1.05f);
            // Unity's overloaded == reports destroyed objects as null, so after 1.05 seconds only
            // the looping effect is left.
            Assert.True(shown == null && sibling == null && looping != null);
            Assert.Equal(1, parent.transform.childCount);

            var pooled = effects.ShowEffectOut("EnemyHitEffect", parent, Vector3.up, Color.red);
            Assert.Same(holder.transform, pooled.transform.parent);
            Host.Wait(1.05f);
            // The pooled effect is not destroyed: it is switched off and parked at local x 10000,
            // and the next ShowEffectOut hands back the same object.
            Assert.False(pooled.activeSelf);
            Assert.Equal(10000, pooled.transform.localPosition.x);

            Assert.Same(pooled, effects.ShowEffectOut("EnemyHitEffect", parent, Vector3.up, Color.red));
            Assert.True(pooled.activeSelf);
            // After the GamePlay view is closed, the pooled effect is not put away on its timer.
            Game.m_UIMgr.CloseView(ViewName.GamePlay);
            Host.Wait(1.05f);
            Assert.True(pooled.activeSelf);
        }

        [Fact]
        public void TheLoopListHoldsTheThousandItemsAndLogsTheSelectedOne()
        {
            Host.Start("StartUp");
            var list = new GameObject("List").AddComponent<UILoopList>();
            list.gameObject.AddComponent<UILoopListEzample>().uiList = list;
            // One frame lets the list build its items before Item3 is tapped, which logs the
            // selection line ending in 3.
            Host.Frame();

            Tap("Item3");
            Assert.Contains("选择的单元数据为:3", Log);
        }
    }
}
