/// <summary>
/// Adds no members of its own to BaseMonoBehaviour.
/// </summary>
public class DeviceBox : BaseMonoBehaviour
{
	public DeviceBox()
	{
	}
}
