// Stand-in for the Unity engine (not Unity itself): the UI components that the game's scripts
// write, and the namespaces that they name only in using lines.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color;
	}
}

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.SocialPlatforms { }
