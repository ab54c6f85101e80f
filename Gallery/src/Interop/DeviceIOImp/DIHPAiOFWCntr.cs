/*
 * Declares four COM dual interfaces for a counter item, a counter collection, an extended counter
 * collection and a job collection. The collections expose a default indexer and an enumerator so
 * that late-bound clients and C# foreach can walk their elements. DIHPAiOFWCntrs2 adds lookup, add
 * and remove calls, plus upload calls that take the two VARIANTs LoadDevCntrIDXRef returns. Every
 * call goes through the COM object, with no managed-side state.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop.DeviceIOImp
{
	/// <summary>
	/// Interface DIHPAiOFWCntr.
	/// </summary>
	[ComImport, Guid("697F511C-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOFWCntr
	{
		/// <summary>
		/// Each accessor repeats its property's DispId because IDispatch exposes a property's get
		/// and put under one DISPID.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[DispId(1)][return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		int ID
		{
			[DispId(2)]
			get;
			[DispId(2)][param: In]
			set;
		}

		[DispId(3)]
		int Count
		{
			[DispId(3)]
			get;
		}

		[DispId(4)]
		int ExtCount
		{
			[DispId(4)]
			get;
		}
	}

	/// <summary>
	/// Interface DIHPAiOFWCntrs.
	/// </summary>
	[ComImport, Guid("697F511E-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOFWCntrs : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId 0 is DISPID_VALUE, the default member, so late-bound clients can index the
		/// collection directly. The element returns as a VARIANT in an object.
		/// </summary>
		[DispId(0)]
		object this[[In] int lIndex]
		{
			[DispId(0)][return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the object's IEnumVARIANT as an
		/// IEnumerator, which lets foreach work. new hides the inherited IEnumerable method.
		/// </summary>
		[DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(1)]
		int Count
		{
			[DispId(1)]
			get;
		}

		[DispId(2)]
		string Name
		{
			[DispId(2)][return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		string ContextID
		{
			[DispId(3)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(3)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The value is marshaled as a raw IDispatch pointer typed as object, so callers cast it to
		/// whatever interface they expect.
		/// </summary>
		[DispId(4)]
		object DeviceIO
		{
			[DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[DispId(4)]
			[param: In, MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(5)]
		int DeviceClass
		{
			[DispId(5)]
			get;
			[DispId(5)][param: In]
			set;
		}

		[DispId(6)]
		void UploadFromDevice();
	}

	/// <summary>
	/// Interface DIHPAiOFWCntrs2.
	/// </summary>
	[ComImport, Guid("DD98B706-B1FD-442F-AA9B-81E7A89B7E28"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOFWCntrs2 : DIHPAiOFWCntrs
	{
		/// <summary>
		/// These redeclarations with new list the inherited members again in this interface,
		/// keeping their original DispIds.
		/// </summary>
		[DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(6)]
		new void UploadFromDevice();

		/// <summary>
		/// Find returns an IDispatch object and reports a count through plCount.
		/// </summary>
		[DispId(7)][return: MarshalAs(UnmanagedType.IDispatch)]
		object Find([In] int lID, out int plCount);

		[DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)]
		object Add([In] int lID, [In, MarshalAs(UnmanagedType.BStr)] string bstrName, [In] int lCount, [In] int lExtCount, [In] int bIsValid);

		[DispId(9)]
		void Remove([In] int lID);

		[DispId(10)]
		void RemoveAll();

		/// <summary>
		/// The two out parameters are VARIANTs whose contents this declaration does not constrain.
		/// Their names line up with the varCntrIDXRef and varCntrNames inputs of UploadFromOID and
		/// UploadFromDeviceID.
		/// </summary>
		[DispId(11)]
		void LoadDevCntrIDXRef([In, MarshalAs(UnmanagedType.BStr)] string bstrIniFileName, [In, MarshalAs(UnmanagedType.BStr)] string bstrSection, [MarshalAs(UnmanagedType.Struct)] out object pvarCntrIDXRef, [MarshalAs(UnmanagedType.Struct)] out object pvarCntrNames);

		[DispId(12)]
		void UploadFromOID([In, MarshalAs(UnmanagedType.Struct)] object varCntrIDXRef, [MarshalAs(UnmanagedType.Struct), In] object varCntrNames);

		[DispId(13)]
		void UploadFromDeviceID([In, MarshalAs(UnmanagedType.BStr)] string bstrFriendlyName, [In, MarshalAs(UnmanagedType.Struct)] object varCntrIDXRef, [In, MarshalAs(UnmanagedType.Struct)] object varCntrNames);

		[DispId(14)]
		void UploadAllFromOID();
	}

	/// <summary>
	/// Interface DIHPAiOFWJobs.
	/// </summary>
	[ComImport, Guid("697F510A-0494-11D6-A2B0-0060B0FBD872"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface DIHPAiOFWJobs : System.Collections.IEnumerable
	{
		/// <summary>
		/// The enumerator is marshaled the same way as in the counter collection, from IEnumVARIANT
		/// to IEnumerator.
		/// </summary>
		[DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		[DispId(5)]
		void UploadFromDevice();
	}
}
