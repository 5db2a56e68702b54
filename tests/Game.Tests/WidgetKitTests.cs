/*
 * Tests for the localisation chooser and the tab bars, run on a scripted engine where
 * EngineLoop.Reset clears engine state and EngineLoop.Step runs a frame. Each widget's object is
 * built inactive, its fields are wired, and then it is activated, so the widget starts with every
 * reference it needs.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WidgetKitTests
    {
        /// <summary>
        /// Builds a language button with its button, icon and language field on one object, and its
        /// tag label on an object of its own.
        /// </summary>
        static UILanguageButton LanguageButton(string name, LANGUAGE language)
        {
            var go = new GameObject(name);
            var button = go.AddComponent<UILanguageButton>();
            button.m_btn = go.AddComponent<UIButton>();
            button.m_icon = go.AddComponent<UITexture>();
            button.m_tag = new GameObject(name + " tag").AddComponent<DaldanexLabel>();
            button.m_language = language;
            return button;
        }

        [Fact]
        public void ChoosingALanguageShowsEveryLabelInItFromTheLanguageTables()
        {
            // Points persistent data at a new temporary folder, so each run starts with empty
            // storage.
            Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
            EngineLoop.Reset();
            DaldanexLabelLocalization.LANGUAGE = LANGUAGE.TRADITIONAL_CHINESE;

            var label = new GameObject("ok").AddComponent<DaldanexLabel>();
            label.Text = "确定";

            var chooserObject = new GameObject("language");
            // Kept inactive until its panel and buttons are assigned.
            chooserObject.SetActive(false);
            var chooser = chooserObject.AddComponent<DaldanexLanguage>();
            chooser.m_languagePanel = new GameObject("panel");
            chooser.m_curLanguageBtn = LanguageButton("current", LANGUAGE.TRADITIONAL_CHINESE);
            UILanguageButton english = LanguageButton("english", LANGUAGE.ENGLISH);
            chooser.m_languageBtns = new List<UILanguageButton> { english };
            chooserObject.SetActive(true);
            // One frame lets the label take its text from the traditional Chinese table.
            EngineLoop.Step();
            Assert.Equal("確定", label.GetComponent<UILabel>().text);

            // Sends OnClick as a click would.
            english.gameObject.SendMessage("OnClick");

            Assert.Equal(LANGUAGE.ENGLISH, DaldanexLabelLocalization.LANGUAGE);
            Assert.Equal("OK", label.GetComponent<UILabel>().text);
            Assert.Equal(LANGUAGE.ENGLISH, chooser.m_curLanguageBtn.m_language);
            // The choice is also saved to PlayerPrefs under "LANGUAGE" as the enum's integer
            // value.
            Assert.Equal((int)LANGUAGE.ENGLISH, PlayerPrefs.GetInt("LANGUAGE"));
        }

        [Fact]
        public void ATabBarLaysItsTabsOutByTheWidthOfTheirCopiedWidgets()
        {
            EngineLoop.Reset();
            var prefab = new GameObject("tab").AddComponent<DemoTabSimpleItem>();
            prefab.gameObject.AddComponent<UISprite>().width = 60;
            var barObject = new GameObject("tabs");
            barObject.SetActive(false);
            var bar = barObject.AddComponent<DaldanexTabSimple>();
            bar.m_tabPrefab = prefab;
            bar.m_tabsRoot = new GameObject("root");
            bar.m_highLight = new GameObject("highlight").AddComponent<UISprite>();
            bar.m_tabCount = 3;

            barObject.SetActive(true);

            // Each copy is 60 wide and the positions step by 70, so tab i sits at i × 70 with a
            // 10-unit gap between tabs.
            Assert.Equal(new[] { 0f, 70f, 140f }, bar.m_tabs.Select(t => t.transform.localPosition.x));
            Assert.All(bar.m_tabs, t => Assert.Equal(60, t.GetComponent<UISprite>().width));

            // a tab bar with content pages hides its highlight template too, and keeps the tabs it made
            barObject = new GameObject("pages");
            barObject.SetActive(false);
            var pages = barObject.AddComponent<DaldanexTabCustom>();
            pages.m_tabPrefab = prefab;
            pages.m_tabsRoot = new GameObject("root");
            pages.m_highLight = new GameObject("highlight").AddComponent<UISprite>();
            pages.m_tabCount = 2;
            pages.m_contents = new List<GameObject> { new GameObject("page 1"), new GameObject("page 2") };
            barObject.SetActive(true);
            // Snapshot taken before the frame, so the check below shows the frame neither rebuilt
            // nor reordered the tabs.
            List<GameObject> tabs = pages.m_tabs.ToList();
            EngineLoop.Step();

            Assert.False(pages.m_highLight.gameObject.activeSelf);
            Assert.Equal(tabs, pages.m_tabs);
        }
    }
}
