//... Stand-in for the engine's interface components (UnityEngine.UI): what the scripts read and write.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}

	public class InputField : Component
	{
		public string text = "";
	}
}
