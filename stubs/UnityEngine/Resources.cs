// Stands in for the Unity engine: AsyncOperation, Resources.LoadAsync (a TextAsset from
// Resources/<path>.json beside the program, else the prefab the host registered, else null),
// TextAsset and SceneManager.LoadScene (applied at the end of the frame).
using System;
using System.IO;

namespace UnityEngine
{
	public class AsyncOperation
	{
		public virtual bool isDone { get { return true; } }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		public static ResourceRequest LoadAsync(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (File.Exists(file))
			{
				return new ResourceRequest { asset = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } };
			}
			return new ResourceRequest { asset = Engine.LoadPrefab(path) };
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			if (!Engine.HasScene(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.RequestScene(sceneName);
		}
	}
}
