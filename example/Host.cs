using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Example.Scenes;
using Example.Stages;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// The host's part: registers the scenes and stage prefabs, loads the boot scene, and runs typed
	/// commands (show, click, press, moveto, move, release, tap, wait, quit), each followed by 0.1 s
	/// of frames. It stands in for Unity's EventSystem: a press goes to the nearest object (the one
	/// named or a parent) with a Button or EventTrigger; its EventTrigger gets down and up, its Button
	/// the click when the pointer is let go over it. The pointer is touch fingerId 0.
	/// </summary>
	public class Host
	{
		/// <summary>
		/// Stage prefabs by Resources path; one line per stage.
		/// </summary>
		public static readonly Dictionary<string, Func<GameObject>> Stages = new Dictionary<string, Func<GameObject>> {
			{ "Quiz/Q001", Q001.Build },
			{ "Quiz/Q002", Q002.Build },
			{ "Quiz/Q003", Q003.Build },
			{ "Quiz/Q004", Q004.Build },
			{ "Quiz/Q005", Q005.Build },
			{ "Quiz/Q006", Q006.Build },
			{ "Quiz/Q007", Q007.Build },
			{ "Quiz/Q008", Q008.Build },
			{ "Quiz/Q009", Q009.Build },
			{ "Quiz/Q010", Q010.Build },
		};

		const float STEP = 0.1f;
		readonly TextWriter m_out;
		GameObject m_pressed;
		Vector2 m_pos;

		public Host(TextWriter output)
		{
			m_out = output;
		}

		/// <summary>
		/// Registers everything, loads the boot scene and runs two seconds of frames.
		/// </summary>
		public void Start()
		{
			Engine.RegisterScene("BootScene", BootBuild.Build);
			Engine.RegisterScene("TitleScene", TitleBuild.Build);
			Engine.RegisterScene("GameMainScene", GameBuild.Build);
			Engine.RegisterScene("CreditScene", CreditBuild.Build);
			foreach (KeyValuePair<string, Func<GameObject>> stage in Stages) {
				Engine.RegisterPrefab(stage.Key, stage.Value);
			}
			Engine.SceneLoaded += name => m_out.WriteLine("scene " + name);
			SceneManager.LoadScene("BootScene");
			Engine.Run(2);
		}

		/// <summary>
		/// Runs one command line; false once the program should end (quit, or Application.Quit).
		/// </summary>
		public bool Run(string line)
		{
			try {
				return Command(line);
			} catch (FormatException) {
				m_out.WriteLine("not a number: " + line);
				return !Engine.IsQuit;
			}
		}

		bool Command(string line)
		{
			string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) {
				return !Engine.IsQuit;
			}
			string arg = a.Length > 1 ? a[1] : null;
			GameObject target = null;
			if (a[0] == "click" || a[0] == "press" || a[0] == "moveto") {
				target = arg == null ? null : Find(arg);
				if (target == null) {
					m_out.WriteLine("no " + arg);
					return !Engine.IsQuit;
				}
			}
			switch (a[0]) {
			case "show":
				Show();
				return !Engine.IsQuit;
			case "click":
				Down(target);
				Engine.Step();
				Up();
				break;
			case "press":
				Down(target);
				break;
			case "moveto":
				Move(At(target));
				break;
			case "move":
				Move(m_pos + new Vector2(Num(a, 1), Num(a, 2)));
				break;
			case "release":
				Up();
				break;
			case "tap":
				Move(new Vector2(Screen.width / 2, Screen.height / 2));
				Engine.PointerDown(m_pos);
				Engine.Step();
				Engine.PointerUp();
				break;
			case "wait":
				Engine.Run(Num(a, 1));
				return !Engine.IsQuit;
			case "quit":
				return false;
			default:
				m_out.WriteLine("commands: show, click NAME, press NAME, moveto NAME, move DX DY, release, tap, wait SECONDS, quit");
				return !Engine.IsQuit;
			}
			Engine.Run(STEP);
			return !Engine.IsQuit;
		}

		static float Num(string[] a, int i)
		{
			return a.Length > i ? float.Parse(a[i], CultureInfo.InvariantCulture) : 0;
		}

		static Vector2 At(GameObject go)
		{
			Vector3 p = go.transform.position;
			return new Vector2(p.x, p.y);
		}

		PointerEventData Data()
		{
			return new PointerEventData { pointerId = 0, position = m_pos };
		}

		void Move(Vector2 pos)
		{
			m_pos = pos;
			Engine.PointerMove(pos);
		}

		// The pointer goes down on the object; the nearest handler (it or a parent) gets the press.
		void Down(GameObject go)
		{
			m_pos = At(go);
			Engine.PointerDown(m_pos);
			for (Transform t = go.transform; t != null; t = t.parent) {
				if (t.GetComponent<Button>() != null || t.GetComponent<EventTrigger>() != null) {
					m_pressed = t.gameObject;
					EventTrigger e = m_pressed.GetComponent<EventTrigger>();
					if (e != null) e.OnPointerDown(Data());
					return;
				}
			}
			m_pressed = null;
		}

		// The pointer goes up; the pressed handler gets the release, and its Button the click when
		// the pointer is still over it.
		void Up()
		{
			Engine.PointerUp();
			GameObject go = m_pressed;
			m_pressed = null;
			if (go == null) {
				return;
			}
			EventTrigger e = go.GetComponent<EventTrigger>();
			if (e != null) e.OnPointerUp(Data());
			Button b = go.GetComponent<Button>();
			Rect r = ((RectTransform)go.transform).rect;
			Vector2 d = m_pos - At(go);
			if (b != null && b.interactable && go.activeInHierarchy && Math.Abs(d.x) <= r.width / 2 && Math.Abs(d.y) <= r.height / 2) {
				b.onClick.Invoke();
			}
		}

		// ---- what a player sees ----

		/// <summary>
		/// Whether the object and what it holds are out of view: a holder drawn under the scene, or
		/// a window whose animation has it closed (the detail window, the message window, the results).
		/// </summary>
		static bool Hidden(GameObject go)
		{
			if (go.GetComponent<OffStage>() != null) return true;
			DetailWindow dw = go.GetComponent<DetailWindow>();
			if (dw != null && !dw.IsOpen()) return true;
			Fail fail = go.GetComponent<Fail>();
			if (fail != null && !fail.m_failStart) return true;
			Success success = go.GetComponent<Success>();
			if (success != null && !success.m_start) return true;
			PurposeWindow pw = go.GetComponent<PurposeWindow>();
			if (pw != null) {
				FieldInfo f = typeof(PurposeWindow).GetField("m_status", BindingFlags.Instance | BindingFlags.NonPublic);
				return Convert.ToInt32(f.GetValue(pw)) == 0;
			}
			return false;
		}

		static bool OnScreen(GameObject go)
		{
			Vector3 p = go.transform.position;
			return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
		}

		// Objects on show, parents before children.
		static List<GameObject> Shown()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in Engine.Roots()) {
				AddShown(root, list);
			}
			return list;
		}

		static void AddShown(GameObject go, List<GameObject> list)
		{
			if (!go.activeSelf || Hidden(go)) return;
			if (OnScreen(go)) list.Add(go);
			for (int i = 0; i < go.transform.childCount; i++) {
				AddShown(go.transform.GetChild(i).gameObject, list);
			}
		}

		// An item's own images are named after the item: "Binn/MainObject".
		static string Name(GameObject go)
		{
			ItemPart part = go.GetComponent<ItemPart>();
			return part != null && part.m_item != null ? part.m_item.name + "/" + go.name : go.name;
		}

		static GameObject Parent(GameObject go)
		{
			ItemPart part = go.GetComponent<ItemPart>();
			if (part != null && part.m_item != null) return part.m_item.gameObject;
			return go.transform.parent == null ? null : go.transform.parent.gameObject;
		}

		/// <summary>
		/// The first object on show named NAME, or matching the path "Parent/Child" (an item's
		/// images count as its children).
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/');
			foreach (GameObject go in Shown()) {
				GameObject g = go;
				int i = parts.Length - 1;
				while (i >= 0 && g != null && g.name == parts[i]) {
					g = Parent(g);
					i--;
				}
				if (i < 0) return go;
			}
			return null;
		}

		public void Show()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("scene " + Engine.SceneName);
			foreach (GameObject go in Shown()) {
				Text text = go.GetComponent<Text>();
				if (text != null && text.text != "") {
					sb.AppendLine("text " + go.name + ": " + text.text.Replace("\n", " / "));
				}
				Button b = go.GetComponent<Button>();
				Image img = go.GetComponent<Image>();
				if ((b != null && b.interactable) || go.GetComponent<EventTrigger>() != null) {
					sb.AppendLine("button " + Name(go));
				} else if (img != null && img.sprite != null && img.color.a > 0 && b == null) {
					sb.AppendLine("image " + Name(go) + (img.sprite.name == go.name ? "" : ": " + img.sprite.name));
				}
				if (go.GetComponent<ItemList>() != null) {
					sb.Append("itemlist:");
					Transform slots = go.transform.Find("ListImage");
					for (int i = 0; i < slots.childCount; i++) {
						foreach (Transform t in Children(slots.GetChild(i))) {
							ItemPart part = t.GetComponent<ItemPart>();
							if (part != null) sb.Append(" " + slots.GetChild(i).name + "=" + part.m_item.name);
						}
					}
					sb.AppendLine();
				}
			}
			m_out.Write(sb.ToString());
		}

		static List<Transform> Children(Transform t)
		{
			List<Transform> list = new List<Transform>();
			for (int i = 0; i < t.childCount; i++) list.Add(t.GetChild(i));
			return list;
		}
	}
}
