using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Name-based message bus. A post calls the method named like the notification on every object
/// registered under that name, whoever sent it, as SendMessage does: handlers may take the
/// Notification or nothing. Nothing unregisters, so destroyed observers are dropped at the next post.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter() {
		if (defaultCenter == null) {
			defaultCenter = new NotificationCenter();
		}
		return defaultCenter;
	}

	public void AddObserver(Component observer, string name) {
		if (string.IsNullOrEmpty(name)) {
			return;
		}
		if (!observers.ContainsKey(name)) {
			observers[name] = new List<Component>();
		}
		if (!observers[name].Contains(observer)) {
			observers[name].Add(observer);
		}
	}

	public void PostNotification(Component sender, string name) {
		PostNotification(sender, name, null);
	}

	public void PostNotification(Component sender, string name, object data) {
		// An empty name (an unset inspector string) posts nothing.
		if (string.IsNullOrEmpty(name) || !observers.ContainsKey(name)) {
			return;
		}
		List<Component> list = observers[name];
		list.RemoveAll(observer => observer == null);

		Notification notification = new Notification();
		notification.data = data;
		// A copy, so handlers may post again or register new observers while this post runs.
		// SendMessage reaches every component of an object, so each object is messaged once.
		HashSet<GameObject> reached = new HashSet<GameObject>();
		foreach (Component observer in list.ToArray()) {
			if (observer != null && reached.Add(observer.gameObject)) {
				observer.SendMessage(name, notification, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
