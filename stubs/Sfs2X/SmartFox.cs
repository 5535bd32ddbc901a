// Stand-in for the SmartFoxServer 2X C# client (the client library's own work; no server runs here).
// Send keeps each request in order for the host to read, and the host hands the server's answers in
// as events through Dispatch.
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

namespace Sfs2X {

	public class SmartFox {
		private readonly Dictionary<string, EventListenerDelegate> listeners = new Dictionary<string, EventListenerDelegate> ();

		public readonly List<IRequest> SentRequests = new List<IRequest> ();

		public Room LastJoinedRoom { get; private set; }

		public void AddEventListener (string eventType, EventListenerDelegate listener) {
			listeners.TryGetValue (eventType, out EventListenerDelegate existing);
			listeners[eventType] = existing + listener;
		}

		public void Send (IRequest request) {
			SentRequests.Add (request);
		}

		public void Dispatch (BaseEvent evt) {
			if (evt.Type == SFSEvent.ROOM_JOIN) {
				LastJoinedRoom = (Room)evt.Params["room"];
			}
			if (listeners.TryGetValue (evt.Type, out EventListenerDelegate listener)) {
				listener (evt);
			}
		}
	}
}

namespace Sfs2X.Core {

	public delegate void EventListenerDelegate (BaseEvent evt);

	public class BaseEvent {
		public string Type { get; }
		public IDictionary<string, object> Params { get; }

		public BaseEvent (string type, IDictionary<string, object> args) {
			Type = type;
			Params = args;
		}
	}

	public class SFSEvent : BaseEvent {
		public const string EXTENSION_RESPONSE = "extensionResponse";
		public const string ROOM_JOIN = "roomJoin";

		public SFSEvent (string type, IDictionary<string, object> args) : base (type, args) {
		}
	}
}

namespace Sfs2X.Entities {

	public class Room {
		public int Id { get; }
		public string Name { get; }

		public Room (int id, string name) {
			Id = id;
			Name = name;
		}
	}
}

namespace Sfs2X.Entities.Data {

	public interface ISFSObject {
		void PutUtfString (string key, string value);
		void PutInt (string key, int value);
		void PutFloat (string key, float value);
		string GetUtfString (string key);
		int GetInt (string key);
		float GetFloat (string key);
	}

	// Values are kept by key with their type: reading one as another type fails.
	public class SFSObject : ISFSObject {
		private readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public void PutUtfString (string key, string value) { values[key] = value; }
		public void PutInt (string key, int value) { values[key] = value; }
		public void PutFloat (string key, float value) { values[key] = value; }
		public string GetUtfString (string key) { return Get<string> (key); }
		public int GetInt (string key) { return Get<int> (key); }
		public float GetFloat (string key) { return Get<float> (key); }

		private T Get<T> (string key) {
			return values.TryGetValue (key, out object value) ? (T)value : default (T);
		}

		public override string ToString () {
			return string.Join (", ", values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}
}

namespace Sfs2X.Requests {

	public interface IRequest {
	}

	public class ExtensionRequest : IRequest {
		public string Command { get; }
		public ISFSObject Params { get; }

		public ExtensionRequest (string command, ISFSObject parameters) {
			Command = command;
			Params = parameters;
		}
	}

	public class JoinRoomRequest : IRequest {
		public int RoomId { get; }

		public JoinRoomRequest (int roomId) {
			RoomId = roomId;
		}
	}
}

// Two scripts import this namespace; nothing in it is called.
namespace Sfs2X.Util {

	internal static class Imported {
	}
}
