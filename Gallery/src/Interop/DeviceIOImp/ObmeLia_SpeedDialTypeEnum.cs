namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Kind of a speed-dial entry, the type the SpeedDial and SpeedDials members pass. The values are
	/// those of its type-library copy, __MIDL___MIDL_itf_DeviceIOImp_0223_0007; Undefined is 0.
	/// </summary>
	public enum ObmeLia_SpeedDialTypeEnum
	{
		ObmeLia_SpeedDialTypeUndefined,
		ObmeLia_SpeedDialTypeSingle,
		ObmeLia_SpeedDialTypeGroup,
		ObmeLia_SpeedDialTypeFax,
		ObmeLia_SpeedDialTypeEmail,
		ObmeLia_SpeedDialTypeWeb,
		ObmeLia_SpeedDialTypeFaxGroup,
		ObmeLia_SpeedDialTypeEmailGroup,
		ObmeLia_SpeedDialTypeHighestIndex
	}
}
