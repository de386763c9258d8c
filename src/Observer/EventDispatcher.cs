using System;
using System.Collections.Generic;
using UnityEngine;

namespace Observer {
	/// <summary>
	/// Event bus of the loaded scene: made on first use and destroyed with the scene, so a scene load
	/// starts it empty. A posted event reaches every listener of its id, in the order they registered.
	/// </summary>
	public class EventDispatcher : MonoBehaviour {
		private static EventDispatcher _instance;
		Dictionary<EventID, List<Action<object, object>>> _listeners = new Dictionary<EventID, List<Action<object, object>>> ();

		public static EventDispatcher Instance {
			get {
				if (_instance == null) {
					_instance = new GameObject ("EventDispatcher").AddComponent<EventDispatcher> ();
				}
				return _instance;
			}
		}

		public void RegisterListener (EventID eventID, Action<object, object> callback) {
			if (!_listeners.ContainsKey (eventID)) {
				_listeners [eventID] = new List<Action<object, object>> ();
			}
			_listeners [eventID].Add (callback);
		}

		public void PostEvent (EventID eventID, object sender, object param = null) {
			if (_listeners.ContainsKey (eventID)) {
				foreach (Action<object, object> callback in _listeners [eventID].ToArray ()) {
					callback (sender, param);
				}
			}
		}
	}

	public static class EventDispatcherExtension {
		public static void RegisterListener (this MonoBehaviour listener, EventID eventID, Action<object, object> callback) {
			EventDispatcher.Instance.RegisterListener (eventID, callback);
		}

		public static void PostEvent (this MonoBehaviour sender, EventID eventID, object param = null) {
			EventDispatcher.Instance.PostEvent (eventID, sender, param);
		}
	}
}
