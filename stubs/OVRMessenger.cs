// Stand-in for the Oculus SDK's OVRMessenger, which this project's scripts call but don't hold:
// only Cleanup(), the one member MessengerHelper calls, written from that call.
using System;
using System.Collections.Generic;

static internal class OVRMessenger
{
	// Listeners by event name, each a Callback delegate.
	static internal Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

	// Forgets every listener, as the scene they belonged to is going away.
	static public void Cleanup()
	{
		eventTable.Clear();
	}
}
