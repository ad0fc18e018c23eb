// Stand-in for the Unity engine, written for this project (not Unity's code): the UI parts that the scripts set.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
		public float maxValue;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
