// The classes that need no Main: XML and JSON parsing, the loading scene, the UI effects,
// the gun lock overlay and the feedback pops.
using ExperimentalXML;
using JSONParse;
using UnityEngine;
using UnityEngine.UI;
using XMLParse;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test starts its own session through Harness, which gives it a fresh empty prefs folder,
	/// and runs the frame loop with script steps such as "wait" and "frames".
	/// </summary>
	public class FirstClassesTests
	{
		[Fact]
		public void WordListWithTemplatesReadsIntoTagsAndJson()
		{
			// The profanity list's form. The reader keeps quotes in attribute values, so the
			// templates' names and counts are written unquoted.
			XMLTag root = ("<languages><template name=common><word full=\"true\">idiot</word></template>"
				+ "<language code=\"en\"><common /><template-repeat repeat=2 repeat-value=N><word full=wN /></template-repeat></language></languages>").parseWithEvaluation();

			XMLTag en = root.allInside("language")[0];
			Assert.Equal("\"en\"", en.attributeValue("code"));
			// The common template's word comes first with its quotes kept, then the two copies
			// made by template-repeat, with N filled in as 1 and then 0.
			Assert.Equal(new[] { "\"true\"", "w1", "w0" }, en.allInside("word").ConvertAll(t => t.attributeValue("full")));
			Assert.Equal("idiot", XML.parseXmlString("<word full=true>idiot</word>").content);

			JSONObject json = JSONObject.fromXMLTag(en);
			// Attributes become keys starting with @ and element text becomes #text. The three
			// word tags become one array, and the kept quotes are escaped inside the strings.
			Assert.Equal("\"language\":{\"@code\":\"\\\"en\\\"\",\"word\":[{\"#text\":\"idiot\",\"@full\":\"\\\"true\\\"\"},{\"@full\":\"w1\"},{\"@full\":\"w0\"}]}", json.ToString());
			// Converting the JSON back gives three word tags again.
			Assert.Equal(3, json.toXMLTag().allInside("word").Count);
		}

		[Fact]
		public void LoadingSceneLoadsTheSceneToLoadAfterItsDelay()
		{
			using (var s = Harness.Start("LoadingScene"))
			{
				// The scene to load is a static field, set here before any frame has run.
				LoadManager.sceneToLoad = "desert";
				Assert.NotNull(Find<LoadManager>());
				s.Run("wait 0.5");
				// Half a second in, only the loading scene is loaded.
				Assert.Equal(new[] { "LoadingScene" }, Engine.LoadedScenes);
				s.Run("wait 1");
				// By 1.5 seconds in total, desert has replaced the loading scene, and the
				// LoadManager went with it.
				Assert.Equal(new[] { "desert" }, Engine.LoadedScenes);
				Assert.Null(Find<LoadManager>());
			}
		}

		/// <summary>
		/// Returns the first component of type T found on any scene object, or null when there is
		/// none.
		/// </summary>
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
				// trigger sets the scale to zero at once. Half a second later the scale lies
				// strictly between zero and one, and after 1.5 seconds in total it is full size.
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
				// After its first frame the overlay starts hidden, with alpha 0 and its raycaster
				// off.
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

				// Only the coins panel turns on, and its text shows the amount with a plus sign.
				pops.triggerCoins(Vector3.zero, new Vector3(100f, 50f, 0f), 250);
				Assert.True(pops.coinsPanel.gameObject.activeSelf);
				Assert.False(pops.goldPanel.gameObject.activeSelf);
				Assert.Equal("+250", pops.coinsPanelText.text);

				s.Run("wait 1.2");
				// After 1.2 seconds the panel is hidden again, left at the target position and at
				// unit scale.
				Assert.False(pops.coinsPanel.gameObject.activeSelf);
				Assert.Equal(new Vector3(100f, 50f, 0f), pops.coinsPanel.position);
				Assert.Equal(Vector3.one, pops.coinsPanel.localScale);
			}
		}

		static RectTransform Panel(string name)
		{
			return new GameObject(name, typeof(RectTransform)).GetComponent<RectTransform>();
		}
	}
}
