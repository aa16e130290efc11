#if UNITY_IPHONE
#endif

/// <summary>
/// Tapjoy event interface
/// 
/// This is an interface to your Tapjoy custom events
/// </summary>

public interface ITapjoyEvent {

	void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable);

	void SendEventFailed(TapjoyEvent tapjoyEvent, string error);

	void ContentIsReady(TapjoyEvent tapjoyEvent, int status);
	
	void ContentDidAppear(TapjoyEvent tapjoyEvent);

	void ContentDidDisappear(TapjoyEvent tapjoyEvent);

	void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest tapjoyEventRequest);

}
