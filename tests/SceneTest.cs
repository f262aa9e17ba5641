using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and builds its objects as a scene holds them.</summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Engine.Reset();
	}

	/// <summary>No script threw and no message went unanswered.</summary>
	public void Dispose()
	{
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("Error:"));
	}

	protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		return go;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component
	{
		return Obj(name, tag).AddComponent<T>();
	}

	protected static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	protected static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>Clicks the middle of the button last drawn with this style.</summary>
	protected static void Press(GUIStyle style)
	{
		Rect r = Engine.drawn.Last(d => d.styleRef == style).rect;
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static bool Drawn(string text)
	{
		return Engine.drawn.Any(d => d.text == text || d.texture == text);
	}
}
