using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : Field
{
	[Theory]
	[InlineData (typeof (Cutscene1Script), "Scenes/TutorialRoad")]
	public void Job22_Cutscenes (System.Type cutscene, string next)
	{
		var script = (MonoBehaviour) typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (cutscene).Invoke (new GameObject ("Cutscene"), null);
		script.GetType ().GetField ("text").SetValue (script, new GameObject ("Text").AddComponent<UnityEngine.UI.Text> ());
		int lines = ((string[]) script.GetType ().GetField ("ScriptLines").GetValue (script)).Length;
		for (int i = 0; i < lines; i++) {
			Press ("a");
		}
		Assert.Equal (next, SceneManager.GetActiveScene ().name);
	}
}
