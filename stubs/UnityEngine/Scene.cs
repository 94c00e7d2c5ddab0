// Stand-in for the Unity engine's player loop: the scene's root objects, the components'
// lifecycle (Awake, OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy), coroutines, frames and
// the messages that the Android side sends with UnitySendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Scene
	{
		internal static List<GameObject> Roots = new List<GameObject>();
		internal static List<MonoBehaviour> m_Behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal static List<Object> m_DestroyQueue = new List<Object>();
		static List<string[]> m_Messages = new List<string[]>();

		public static int FrameCount;

		/// <summary>Awake once, when the component first sits in an active hierarchy, then OnEnable.</summary>
		internal static void Wake(MonoBehaviour b)
		{
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				m_Behaviours.Add(b);
				b.Call("Awake");
			}
			if (!b.m_OnEnabled && b.gameObject.activeInHierarchy && !b.m_Destroyed)
			{
				b.m_OnEnabled = true;
				b.Call("OnEnable");
			}
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour b && go.activeInHierarchy) Wake(b);
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour b) || !b.m_OnEnabled) continue;
				b.m_OnEnabled = false;
				m_Coroutines.RemoveAll(r => r.m_Owner == b);
				b.Call("OnDisable");
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static GameObject FindByName(string name, bool activeOnly)
		{
			var stack = new Stack<Transform>();
			for (int i = Roots.Count - 1; i >= 0; i--) stack.Push(Roots[i].transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (activeOnly && !t.gameObject.activeSelf) continue;
				if (t.gameObject.name == name) return t.gameObject;
				for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
			}
			return null;
		}

		/// <summary>
		/// Looks an object up as GameObject.Find does, inactive ones too, making nothing. A part
		/// "NAME#N" is the Nth child of that name, from 0.
		/// </summary>
		public static GameObject Lookup(string path)
		{
			string[] parts = path.TrimStart('/').Split('/');
			GameObject go = Roots.Find(r => r.name == parts[0]);
			if (go == null && parts.Length == 1) return FindByName(parts[0], false);
			for (int i = 1; i < parts.Length && go != null; i++)
			{
				string[] p = parts[i].Split('#');
				List<Transform> named = go.transform.m_Children.FindAll(c => c.gameObject.name == p[0]);
				int n = p.Length > 1 ? int.Parse(p[1]) : 0;
				go = n < named.Count ? named[n].gameObject : null;
			}
			return go;
		}

		/// <summary>UnitySendMessage: delivered at the start of the next frame to GameObject.Find(name).</summary>
		internal static void Post(string objectName, string methodName, string arg)
		{
			m_Messages.Add(new[] { objectName, methodName, arg });
		}

		public static void Frame()
		{
			FrameCount++;
			List<string[]> messages = m_Messages;
			m_Messages = new List<string[]>();
			foreach (string[] m in messages) GameObject.Find(m[0]).SendMessage(m[1], m[2]);
			Input.BeginFrame();

			// The newest components first, so an overlay opened over a screen takes the back key
			// before the screen under it.
			MonoBehaviour[] order = m_Behaviours.ToArray();
			System.Array.Reverse(order);
			foreach (MonoBehaviour b in order)
			{
				if (b.m_Started || !Live(b)) continue;
				b.m_Started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in order)
				if (b.m_Started && Live(b)) b.Call("Update");

			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (!m_Coroutines.Contains(c) || c.m_ResumeFrame > FrameCount || c.m_ResumeTime > Time.m_Time) continue;
				c.Step();
			}
			foreach (MonoBehaviour b in m_Behaviours.ToArray())
				if (Live(b)) b.Call("OnGUI");

			Time.m_Time += Time.deltaTime;
			foreach (Object o in m_DestroyQueue.ToArray()) DestroyNow(o);
			m_DestroyQueue.Clear();
			Input.EndFrame();
		}

		static bool Live(MonoBehaviour b) { return !b.m_Destroyed && b.gameObject.activeInHierarchy; }

		static void DestroyNow(Object o)
		{
			if (o.m_Destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) DestroyNow(c);
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
				Roots.Remove(go);
				go.m_Destroyed = true;
				return;
			}
			var comp = (Component)o;
			if (comp is MonoBehaviour b)
			{
				if (b.m_OnEnabled) b.Call("OnDisable");
				if (b.m_Awoken) b.Call("OnDestroy");
				m_Behaviours.Remove(b);
				m_Coroutines.RemoveAll(r => r.m_Owner == b);
			}
			comp.gameObject.m_Components.Remove(comp);
			comp.m_Destroyed = true;
		}

		/// <summary>Passes OnApplicationPause on to every live component.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in m_Behaviours.ToArray())
				if (Live(b)) b.Call("OnApplicationPause", paused);
		}

		/// <summary>Passes OnApplicationQuit on to every live component.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in m_Behaviours.ToArray())
				if (Live(b)) b.Call("OnApplicationQuit");
		}
	}
}
