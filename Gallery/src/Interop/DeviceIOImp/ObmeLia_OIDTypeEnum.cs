namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Data type of a device object, given to DIHPAiODevParms.Add. The part names no member and
	/// carries no copy of the list, so callers pass the device's numbers cast to this type.
	/// </summary>
	public enum ObmeLia_OIDTypeEnum
	{
	}
}
