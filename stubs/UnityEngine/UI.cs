// Stand-in for the Unity engine, written for this project (not Unity's code): the UI parts that the scripts set.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		float current;
		public float maxValue = 1;
		public float value { get { return current; } set { current = Mathf.Clamp (value, 0, maxValue); } }
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
