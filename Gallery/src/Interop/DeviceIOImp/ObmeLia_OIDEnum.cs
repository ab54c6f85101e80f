namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Identifier of a device object (OID) for the oid accessors of DIHPAiODeviceIO and the lookups of
	/// DIHPAiODevParms. The value crosses COM as its underlying integer; the part names no member and
	/// carries no copy of the list, so callers pass the device's numbers cast to this type.
	/// </summary>
	public enum ObmeLia_OIDEnum
	{
	}
}
