using System;
using System.Collections.Generic;
using UnityEngine;

namespace Observer {
	/// <summary>
	/// Event bus of the loaded scene: made on first use and destroyed with the scene, so a scene load
	/// starts it empty. A posted event reaches every listener of its id, in the order they registered;
	/// a listener destroyed since then is dropped and not called.
	/// </summary>
	public class EventDispatcher : MonoBehaviour {
		private static EventDispatcher _instance;
		Dictionary<EventID, List<(MonoBehaviour listener, Action<object, object> callback)>> _listeners = new Dictionary<EventID, List<(MonoBehaviour, Action<object, object>)>> ();

		public static EventDispatcher Instance {
			get {
				if (_instance == null) {
					_instance = new GameObject ("EventDispatcher").AddComponent<EventDispatcher> ();
				}
				return _instance;
			}
		}

		public void RegisterListener (EventID eventID, MonoBehaviour listener, Action<object, object> callback) {
			if (!_listeners.ContainsKey (eventID)) {
				_listeners [eventID] = new List<(MonoBehaviour, Action<object, object>)> ();
			}
			_listeners [eventID].Add ((listener, callback));
		}

		public void PostEvent (EventID eventID, object sender, object param = null) {
			if (_listeners.ContainsKey (eventID)) {
				_listeners [eventID].RemoveAll (l => l.listener == null);
				foreach (var l in _listeners [eventID].ToArray ()) {
					l.callback (sender, param);
				}
			}
		}
	}

	public static class EventDispatcherExtension {
		public static void RegisterListener (this MonoBehaviour listener, EventID eventID, Action<object, object> callback) {
			EventDispatcher.Instance.RegisterListener (eventID, listener, callback);
		}

		public static void PostEvent (this MonoBehaviour sender, EventID eventID, object param = null) {
			EventDispatcher.Instance.PostEvent (eventID, sender, param);
		}
	}
}
