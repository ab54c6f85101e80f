using System;

using Interop.DestComp;

namespace IXVEVO.CUE.Utilities.InteropServices.DestinationComponent
{
	/// <summary>
	/// Class definition for Destination.
	/// </summary>
	public class Destination : IDisposable
	{
		private USD _USD;

		private bool _Disposed = false;

		/// <summary>
		/// Takes ownership of the USD, which is released by Dispose or by the finalizer.
		/// </summary>
		public Destination(USD usd) 
		{
			_USD = usd;
		}//Destination

		/// <summary>
		/// USD 
		/// </summary>
		public USD USD 
		{
			// Exposes the raw object for DestinationComponent.SetDestination. It is null after
			// Dispose.
			get 
			{
				return _USD;
			}
		}

		/// <summary>
		/// InternalName wrapper property
		/// </summary>
		public string InternalName 
		{
			get 
			{
				// Reads through to the COM object on every access. After Dispose, _USD is null and
				// this and the other wrappers throw.
				return _USD.InternalName;
			}
		}//InternalName

		/// <summary>
		/// Description wrapper property
		/// </summary>
		public string Description 
		{
			get 
			{
				return _USD.Description;
			}
		}//Description

		/// <summary>
		/// SupportedFileTypes wrapper property
		/// </summary>
		public IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.FileType SupportedFileTypes 
		{
			get 
			{
				// Cast unchecked from the component's int. A value with no named member passes
				// through as-is.
				return (FileType)_USD.PictFileFormats;
			}
		}//SupportedFileTypes

		/// <summary>
		/// Category wrapper property
		/// </summary>
		public IXVEVO.CUE.Utilities.InteropServices.DestinationComponent.DestinationCategory Category 
		{
			get 
			{
				return (DestinationCategory)_USD.Category;
			}
		}//Category

		/// <summary>
		/// MultiFile wrapper property
		/// </summary>
		public bool MultiFile 
		{
			get 
			{
				// Any nonzero value, such as 1 or -1, counts as true.
				if (_USD.MultiFile != 0)
				{
					return true;
				}

				return false;
			}
		}//MultiFile

		/// <summary>
		/// release this instance
		/// </summary>
		public void Dispose() 
		{
			// do not re-create Dispose clean-up code here.
			// Call Dispose(true) to cleanup managed and unmanaged resources.
			Dispose(true);

			// Take yourself off the Finalization queue
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}//Dispose
		/// <summary>
		/// This Dispose method has two purposes:
		/// (1) to release unmanaged resources deterministically.
		/// (2) to release managed resources by calling Dispose on contained objects.
		/// </summary>
		/// <remarks>
		/// Clients cannot call this method, they must use the Dispose() method.
		/// </remarks>
		protected virtual void Dispose(bool disposing) 
		{
			if (!_Disposed) 
			{
				if (disposing) 
				{
					// Cleanup managed resources
					// no managed resources
				}
				// Released on both paths because it is a COM reference. The finally block nulls
				// _USD even when the release throws.
				if (_USD != null)
				{
					try 
					{
						try 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(_USD);
						} 
						catch (System.Exception e)
						{
							string err = string.Format("Destination.Dispose: exception releasing _USD - {0}",e.Message);
						}
						catch
						{
							string err = string.Format("Destination.Dispose: Win32 exception releasing _USD");
						}
					}
					finally
					{
						_USD = null;
					}
				}
				// Set last, so a second call skips all cleanup.
				_Disposed = true;
			}
		}//Dispose

		/// <summary>
		/// Destructor
		/// </summary>
		~Destination() 
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}//Destination
	}//Destination
}
