// Stand-in for NGUI's EventDelegate: a parameterless callback kept in a list (as a component's
// onFinished) and run with Execute.
using System.Collections.Generic;

public class EventDelegate {

	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call) {
		mCallback = call;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) {
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	/// <summary>Runs every callback of the list, in order.</summary>
	public static void Execute(List<EventDelegate> list) {
		if (list == null)
			return;
		foreach (EventDelegate del in list.ToArray()) {
			if (del.mCallback != null)
				del.mCallback();
		}
	}
}
