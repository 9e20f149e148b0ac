// Stand-in for Unity 4's engine (UnityEngine): time, input, levels, settings, logging and gizmos,
// only the members the scripts in src/ call. The host (UnityHost.Host) sets what the engine would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityHost;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool anyKeyDown { get { return down.Count > 0; } }

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	// Scenes are not written: loading one records it and clears the scene at the frame's end, but
	// for what DontDestroyOnLoad keeps.
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Host.loading = true;
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.loading = true;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class RenderSettings
	{
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
		public static Color fogColor { get; set; }
		public static Color ambientLight { get; set; }
	}

	public static class QualitySettings
	{
		internal static int level;

		public static int GetQualityLevel()
		{
			return level;
		}
	}

	public static class Screen
	{
		public static bool showCursor { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Layer names as the project's settings give them (ProjectSettings/TagManager.asset).
	public static class LayerMask
	{
		static string[] names;

		static string[] Names
		{
			get
			{
				if (names == null)
				{
					names = new string[32];
					foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset")))
					{
						Match m = Regex.Match(line, @"Layer (\d+): (\S.*)");
						if (m.Success)
							names[int.Parse(m.Groups[1].Value)] = m.Groups[2].Value.Trim();
					}
				}
				return names;
			}
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < 32 ? Names[layer] ?? "" : "";
		}

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(Names, layerName);
		}
	}

	// Prints what it would draw: the shape, its world centre and size, and its colour.
	public static class Gizmos
	{
		public static Matrix4x4 matrix { get; set; }
		public static Color color { get; set; }

		public static void DrawCube(Vector3 center, Vector3 size)
		{
			Draw("cube", center, size);
		}

		public static void DrawSphere(Vector3 center, float radius)
		{
			Draw("sphere", center, Vector3.one * radius * 2);
		}

		static void Draw(string shape, Vector3 center, Vector3 size)
		{
			Console.WriteLine("Gizmo {0} at {1} size {2} {3}", shape, matrix.MultiplyPoint(center), Vector3.Scale(matrix.scale, size), color);
		}
	}
}
