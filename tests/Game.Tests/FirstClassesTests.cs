// The classes that need no Main: XML and JSON parsing, the loading scene, the UI effects,
// the gun lock overlay, the feedback pops and the player's stats.
using System.Collections.Generic;
using JSONParse;
using UnityEngine;
using UnityEngine.UI;
using XMLParse;
using Xunit;

namespace Game.Tests
{
	public class FirstClassesTests
	{
		[Fact]
		public void XmlDocumentParsesIntoTagsAndAttributesAndBack()
		{
			string doc = "<list lang=\"en\"><word full=\"true\">alpha</word><word>beta</word></list>";
			XMLTag root = XML.parseXmlString(doc);

			Assert.Equal("list", root.name);
			Assert.Equal("\"en\"", root.attributeValue("lang"));
			List<XMLTag> words = root.allInside("word");
			Assert.Equal(2, words.Count);
			Assert.Equal("alpha", words[0].content);
			Assert.Equal("\"true\"", words[0].attributeValue("full"));
			Assert.Equal("beta", words[1].content);
			Assert.Same(root, words[1].parent);

			XMLTag again = XML.parseXmlString(root.ToString());
			Assert.Equal(root.ToString(), again.ToString());
			Assert.Equal(2, again.allInside("word").Count);
		}

		[Fact]
		public void JsonObjectTurnsIntoXml()
		{
			JSONObject player = new JSONObject("player");
			player.inside.Add(new JSONObject("@id", "7"));
			player.inside.Add(new JSONObject("name", "Hawk"));
			JOA scores = new JOA("score");
			scores.inside.Add(new JSONObject("v", "10"));
			scores.inside.Add(new JSONObject("v", "20"));
			player.inside.Add(scores);

			XMLTag x = player.toXMLTag();

			Assert.Equal("player", x.name);
			Assert.Equal("7", x.attributeValue("id"));
			Assert.Equal("Hawk", x.allInside("name")[0].content);
			List<XMLTag> s = x.allInside("score");
			Assert.Equal(2, s.Count);
			Assert.Equal("20", s[1].allInside("v")[0].content);
		}

		[Fact]
		public void LoadingSceneLoadsTheSceneToLoadAfterItsDelay()
		{
			using (var s = Harness.Start("LoadingScene"))
			{
				LoadManager.sceneToLoad = "desert";
				Assert.NotNull(Find<LoadManager>());
				s.Run("wait 0.5");
				Assert.Equal(new[] { "LoadingScene" }, Engine.LoadedScenes);
				s.Run("wait 1");
				Assert.Equal(new[] { "desert" }, Engine.LoadedScenes);
				Assert.Null(Find<LoadManager>());
			}
		}

		static T Find<T>() where T : Component
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.GetComponent<T>() != null)
					return go.GetComponent<T>();
			return null;
		}

		[Fact]
		public void ScaleInGrowsItsObjectFromZeroToFullSize()
		{
			using (var s = Harness.Start("Empty"))
			{
				scaleIn grow = new GameObject("panel").AddComponent<scaleIn>();
				s.Run("frames 1");
				grow.trigger();
				Assert.Equal(Vector3.zero, grow.transform.localScale);
				s.Run("wait 0.5");
				float half = grow.transform.localScale.x;
				Assert.True(half > 0f && half < 1f, "half way: " + half);
				s.Run("wait 1");
				Assert.Equal(Vector3.one, grow.transform.localScale);
			}
		}

		[Fact]
		public void GunLockOverlayShowsAndHides()
		{
			using (var s = Harness.Start("Empty"))
			{
				GameObject go = new GameObject("GunLockCanvas", typeof(CanvasGroup), typeof(GraphicRaycaster));
				GunLockCanvas overlay = go.AddComponent<GunLockCanvas>();
				overlay.BG = new GameObject("BG", typeof(RectTransform)).GetComponent<RectTransform>();
				s.Run("frames 1");
				Assert.Equal(0f, go.GetComponent<CanvasGroup>().alpha);
				Assert.False(go.GetComponent<GraphicRaycaster>().enabled);

				overlay.enable();
				Assert.Equal(1f, go.GetComponent<CanvasGroup>().alpha);
				Assert.True(go.GetComponent<GraphicRaycaster>().enabled);

				overlay.disable();
				Assert.Equal(0f, go.GetComponent<CanvasGroup>().alpha);
				Assert.False(go.GetComponent<GraphicRaycaster>().enabled);
			}
		}

		[Fact]
		public void FeedbackPopShowsItsTextAndGoes()
		{
			using (var s = Harness.Start("Empty"))
			{
				FeedbackTextPops pops = new GameObject("pops").AddComponent<FeedbackTextPops>();
				pops.coinsPanel = Panel("coins");
				pops.goldPanel = Panel("gold");
				pops.energyPanel = Panel("energy");
				pops.pillPanel = Panel("pill");
				pops.coinsPanelText = pops.coinsPanel.gameObject.AddComponent<Text>();

				pops.triggerCoins(Vector3.zero, new Vector3(100f, 50f, 0f), 250);
				Assert.True(pops.coinsPanel.gameObject.activeSelf);
				Assert.False(pops.goldPanel.gameObject.activeSelf);
				Assert.Equal("+250", pops.coinsPanelText.text);

				s.Run("wait 1.2");
				Assert.False(pops.coinsPanel.gameObject.activeSelf);
				Assert.Equal(new Vector3(100f, 50f, 0f), pops.coinsPanel.position);
				Assert.Equal(Vector3.one, pops.coinsPanel.localScale);
			}
		}

		static RectTransform Panel(string name)
		{
			return new GameObject(name, typeof(RectTransform)).GetComponent<RectTransform>();
		}

		[Fact]
		public void PlayerStatsCountersSurviveARestartOfThePrefs()
		{
			string prefs = Harness.NewPrefsDir();
			using (var s = Harness.Start("Empty", prefs))
			{
				PlayerStats stats = new PlayerStats();
				stats.Initialize();
				stats.SetTotalWins(3);
				stats.setBestScore(1200);
				s.Quit();
			}
			using (var s = Harness.Start("Empty", prefs))
			{
				PlayerStats stats = new PlayerStats();
				stats.Initialize();
				Assert.Equal(3, stats.GetTotalWins());
				Assert.Equal(1200, stats.getBestScore());
			}
		}
	}
}
