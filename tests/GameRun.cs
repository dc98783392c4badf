using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Example;
using UnityEngine;

/// <summary>
/// One run of the example host for a test: its own save folder, a fresh engine and game state
/// (save data, stage, language, string table), the game server stand-in on a free port or no
/// server at all, and the command runner's output together with the console's (OpenURL).
/// </summary>
public sealed class GameRun : IDisposable
{
	public readonly string Dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly StringWriter m_out = new StringWriter();
	readonly TextWriter m_console = Console.Out;
	readonly GameServer.Server m_server;
	readonly Host m_host;

	public GameRun(byte[] save = null, bool server = false, AliLanguage.ALI_LANGUAGE lang = AliLanguage.ALI_LANGUAGE.ALI_LANGUAGE_EN)
	{
		Directory.CreateDirectory(Dir);
		if (save != null) File.WriteAllBytes(SavePath, save);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Dir);
		int port = 1;
		if (server) {
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			m_server = new GameServer.Server(port);
		}
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
		Engine.Reset();
		GlobalData.SetSaveData(new SaveData());
		GlobalData.SetStage(0);
		AliLanguage.g_lang = lang;
		foreach (string name in new string[] { "g_stringData", "g_helpStringData" }) {
			((IList)typeof(GlobalData).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		}
		Console.SetOut(m_out);
		m_host = new Host(m_out);
		m_host.Start();
	}

	public string SavePath { get { return Path.Combine(Dir, "save.bin"); } }

	public SaveData Saved { get { return SaveData.SaveDataFromByte(File.ReadAllBytes(SavePath)); } }

	public static byte[] Save(int clearStage)
	{
		SaveData data = new SaveData();
		data.clearStage = clearStage;
		return SaveData.SaveDataToByte(data);
	}

	/// <summary>
	/// Runs command lines; gives what they printed.
	/// </summary>
	public string Do(params string[] lines)
	{
		int from = m_out.GetStringBuilder().Length;
		foreach (string line in lines) {
			m_host.Run(line);
		}
		return m_out.ToString().Substring(from);
	}

	/// <summary>
	/// Runs frames, giving web requests some real time too, until done: at most 100 times 0.1 s.
	/// </summary>
	public bool WaitFor(Func<bool> done)
	{
		for (int i = 0; i < 100 && !done(); i++) {
			Thread.Sleep(20);
			Do("wait 0.1");
		}
		return done();
	}

	/// <summary>
	/// The first component of type T on an active scene object.
	/// </summary>
	public static T Find<T>() where T : Component
	{
		foreach (GameObject root in Engine.Roots()) {
			T c = Find<T>(root.transform);
			if (c != null) return c;
		}
		return null;
	}

	static T Find<T>(Transform t) where T : Component
	{
		if (!t.gameObject.activeSelf) return null;
		T c = t.GetComponent<T>();
		for (int i = 0; c == null && i < t.childCount; i++) c = Find<T>(t.GetChild(i));
		return c;
	}

	public void Dispose()
	{
		Console.SetOut(m_console);
		if (m_server != null) m_server.Stop();
		Engine.Reset();
		Directory.Delete(Dir, true);
	}
}
