// Stand-in for Unity's UI, events, event system and scene manager. Not the engine: graphics
// keep the state the scripts set; a graphic raycaster hits the enabled graphics of an enabled
// canvas whose box (screen units around the transform) holds the point; LoadScene records the
// name and loads at the end of the frame (see Host).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Vector2 size = new Vector2(100f, 100f);
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class GraphicRaycaster : Behaviour
	{
		public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			foreach (Graphic g in GetComponentsInChildren<Graphic>())
			{
				Canvas canvas = g.GetComponentInParent<Canvas>();
				Vector3 p = g.transform.position;
				if (g.enabled && (canvas == null || canvas.enabled)
					&& Mathf.Abs(eventData.position.x - p.x) <= g.size.x / 2f && Mathf.Abs(eventData.position.y - p.y) <= g.size.y / 2f)
					resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }

	public class PointerEventData
	{
		public Vector2 position, pressPosition;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.LoadedScenes.Add(sceneName);
			Host.pendingScene = sceneName;
		}
	}
}
