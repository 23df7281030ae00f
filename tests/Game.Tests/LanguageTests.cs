/*
 * Checks language handling in two ways. A label shown after a miss displays the text for its key
 * and follows changes of the game language until it is destroyed. A freshly built GameLanguage
 * takes the system UI culture on the first start and then keeps the saved choice.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LanguageTests : GameTest
    {
        [Fact]
        public void LanguageTextShowsItsKeyAndFollowsALanguageChangeUntilDestroyed()
        {
            Host.Start("StartUp");
            Host.Wait(1f);
            Tap("btn_Shoot", 2);
            Host.Wait(0.3f);
            var miss = Ui<Text>("lbl_Miss");
            Assert.Equal("Miss", miss.text);

            Game.m_GameLanguage.m_Language = Language.FR;
            Assert.Equal("Raté", miss.text);

            // After DestroyImmediate, the label must ignore later language changes, so the text
            // set by hand stays.
            Object.DestroyImmediate(miss.gameObject);
            miss.text = "gone";
            Game.m_GameLanguage.m_Language = Language.DE;
            Assert.Equal("gone", miss.text);
        }

        [Fact]
        public void TheFirstStartTakesTheSystemLanguageAndKeepsIt()
        {
            Host.Start("StartUp");
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Assert.Equal(Language.FR, new GameLanguage().m_Language);

            // The second GameLanguage sees de-DE but still reports French, which matches the saved
            // "language" pref.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Assert.Equal(Language.FR, new GameLanguage().m_Language);
            Assert.Equal((int)Language.FR, PlayerPrefs.GetInt("language"));
        }
    }
}
