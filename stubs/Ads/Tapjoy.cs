// Stand-in for the Tapjoy SDK's event types that ITapjoyEvent names; no Tapjoy content is shown here.
public class TapjoyEvent
{
    public string name;
}

public class TapjoyEventRequest
{
}
