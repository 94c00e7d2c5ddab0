// Starts the game as the start does, on a fresh data folder with every static value as it was
// before the first start, and runs the start's typed commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static readonly List<(FieldInfo, object)> m_Statics = new List<(FieldInfo, object)>();
	static StringWriter m_Log;

	static Play()
	{
		foreach (Type t in typeof(Program).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) m_Statics.Add((f, Copy(f.GetValue(null))));
		}
	}

	static object Copy(object value)
	{
		if (value is Array a) return a.Clone();
		if (value is ICollection && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
		return value;
	}

	/// <summary>A fresh data folder unless one is given, then the scene loaded anew.</summary>
	public static void Start(string data = null, params string[] options)
	{
		foreach (var (f, value) in m_Statics) f.SetValue(null, Copy(value));
		data = data ?? Folder();
		m_Log = new StringWriter();
		Console.SetOut(m_Log);
		var args = new List<string> { "--data", data };
		args.AddRange(options);
		Program.Load(args.ToArray());
	}

	public static string Folder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return dir;
	}

	/// <summary>Runs typed commands, one a line, and gives what they printed.</summary>
	public static string Do(params string[] commands)
	{
		int from = m_Log.GetStringBuilder().Length;
		foreach (string c in commands) Program.Command(c);
		string printed = m_Log.ToString().Substring(from);
		Assert.DoesNotContain("[engine] exception", printed);
		return printed;
	}

	public static string Log { get { return m_Log.ToString(); } }

	public static T Get<T>(string path) where T : Component { return Scene.Lookup(path).GetComponent<T>(); }

	public static bool Active(string path) { return Scene.Lookup(path).activeSelf; }

	/// <summary>Start-up with the intro's logo gone and its icons in place.</summary>
	public static void ToIntro(string data = null, params string[] options)
	{
		Start(data, options);
		Do("frames 300");
	}

	/// <summary>From the intro into a round.</summary>
	public static void ToRound()
	{
		Do("send UI Root/screen_intro OnClick_Start", "frames 30");
	}

	/// <summary>Runs frames until the round has ended and the result screen is open.</summary>
	public static void UntilResult()
	{
		for (int i = 0; i < 200 && !Active("UI Root/screen_result"); i++) Do("frames 30");
		Assert.True(Active("UI Root/screen_result"));
	}
}
