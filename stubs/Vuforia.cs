// Stand-in for the Vuforia AR SDK, which cannot be had here: the image target and its handlers.
// There is no camera: SetStatus is the camera's side, called by the start or a test.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status
		{
			NOT_FOUND,
			DETECTED,
			TRACKED,
			EXTENDED_TRACKED,
		}

		public string TrackableName;
		Status status = Status.NOT_FOUND;
		List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
		{
			handlers.Add(handler);
		}

		/// <summary>
		/// The camera's side: sets the status and tells each registered handler the previous and the new one.
		/// </summary>
		public void SetStatus(Status newStatus)
		{
			var previousStatus = status;
			status = newStatus;
			foreach (var handler in handlers)
				handler.OnTrackableStateChanged(previousStatus, newStatus);
		}
	}
}
