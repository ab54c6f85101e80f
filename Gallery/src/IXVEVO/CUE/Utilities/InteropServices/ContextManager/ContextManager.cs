/*
 * Wraps one COM context-manager object, created once in the static constructor and shared by every
 * instance, behind plain string calls. Each instance carries only a context ID, which GetPath and
 * ExpandString pass along with a target string to the shared object's ExpandString. If creation
 * failed, every method returns an empty string, and a call that throws also yields an empty
 * string.
 */
using System;

namespace IXVEVO.CUE.Utilities.InteropServices.ContextManager
{
	/// <summary>
	/// Class definition for ContextManager.
	/// </summary>
	public sealed class ContextManager : IDisposable
	{
		// cache the BRILEREXCtxMgr object
		private static Interop.CtxMgrImp.BRILEREXCtxMgrClass _CtxMgr = null;

		/// <summary>
		/// constructor - create the BRILEREXCtxMgr object
		/// </summary>
		static ContextManager() 
		{
			// A failure here leaves _CtxMgr null for the whole AppDomain, and there is no later
			// retry.
			try
			{
				_CtxMgr = new Interop.CtxMgrImp.BRILEREXCtxMgrClass();
			}
			catch (System.Exception e)
			{
				_CtxMgr = null;
				string err = string.Format("ContextManager constructor: exception creating CtxMgr - {0}",e.Message);
			}
			catch 
			{
				_CtxMgr = null;
				string err = string.Format("ContextManager constructor: Win32 exception creating CtxMgr");
			}
		}//ContextManager

		/// <summary>
		/// ContextID wrapper property
		/// </summary>
		private string _ContextID = string.Empty;
		/// <summary>
		/// ContextID starts empty, so set it before calling GetPath or ExpandString if a specific
		/// context is needed.
		/// </summary>
		public ContextManager() {}
		public string ContextID 
		{
			get 
			{
				return _ContextID;
			}
			set
			{
				_ContextID = value;
			}
		}

		/// <summary>
		/// get the manufacturer name
		/// </summary>
		public string GetManufacturerName() 
		{
			string manufacturerName = string.Empty;
			try 
			{
				// With no COM object, the result stays string.Empty, the same value returned after
				// an exception, so callers cannot tell the two cases apart.
				if (_CtxMgr != null)
				{
					manufacturerName = _CtxMgr.ManufacturerName;
				}
			} 
			catch (System.Exception e) 
			{
				string err = string.Format("ContextManager.GetManufacturerName: exception - {0}",e.Message);
				manufacturerName = string.Empty;
			}
			catch 
			{
				string err = string.Format("ContextManager.GetManufacturerName: Win32 exception");
				manufacturerName = string.Empty;
			}

			return manufacturerName;

		}//GetManufacturerName

		/// <summary>
		/// get a path to a file
		/// </summary>
		public string GetPath(string target) 
		{
			string path = string.Empty;
			try 
			{
				if (_CtxMgr != null)
				{
					// This makes the same call as ExpandString below, so the two methods return
					// identical results for the same target.
					path = _CtxMgr.ExpandString(_ContextID, target);
				}
			} 
			catch (System.Exception e) 
			{
				string err = string.Format("ContextManager.GetPath: exception - {0}",e.Message);
				path = string.Empty;;
			}
			catch 
			{
				string err = string.Format("ContextManager.GetPath: Win32 exception");
				path = string.Empty;;
			}

			return path;

		}//GetPath

		public string ExpandString(string target)
		{
			string expandedTarget = string.Empty;
			try 
			{
				if (_CtxMgr != null)
				{
					expandedTarget = _CtxMgr.ExpandString(_ContextID, target);
				}
			} 
			catch (System.Exception e) 
			{
				string err = string.Format("ContextManager.ExpandString: exception - {0}",e.Message);
				expandedTarget = string.Empty;;
			}
			catch 
			{
				string err = string.Format("ContextManager.ExpandString: Win32 exception");
				expandedTarget = string.Empty;;
			}

			return expandedTarget;
		}

		/// <summary>
		/// Releases nothing, since the COM object is static and shared; it outlives every instance.
		/// </summary>
		public void Dispose() 
		{
		}//Dispose

	}//ContextManager

}
