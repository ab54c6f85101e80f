using System;
using Interop.DestComp;


namespace IXVEVO.CUE.Utilities.InteropServices.DestinationComponent
{
	/// <summary>
	/// Class definition for DestinationConfig.
	/// </summary>
	public class DestinationConfig : IDisposable
	{
		private DestConfig _DestConfig;

		private bool _Disposed                                  = false;

		/// <summary>
		/// Takes ownership of the DestConfig. DestinationComponent creates one through its Config
		/// property and disposes it along with itself.
		/// </summary>
		public DestinationConfig(DestConfig destConfig) 
		{
			_DestConfig = destConfig;
		}//DestinationConfig

		/// <summary>
		/// ImageType wrapper property
		/// </summary>
		public ImageType ImageType 
		{
			get 
			{
				// Casts are unchecked both ways, so an int the enum does not name passes through
				// as-is.
				return (ImageType)_DestConfig.ImageType;
			}
			set
			{
				_DestConfig.ImageType = (int)value;
			}
		}//ImageType

		/// <summary>
		/// OCRLang wrapper property
		/// </summary>
		public DpcOcrLanguage OCRLang 
		{
			get 
			{
				return (DpcOcrLanguage)_DestConfig.OCRLang;
			}
			set
			{
				// Each set goes straight to the COM object, and nothing is cached here.
				_DestConfig.OCRLang = (int)value;
			}
		}//OCRLang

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
			// This guard makes repeated Dispose calls do nothing.
			if (!_Disposed) 
			{
				if (disposing) 
				{
					// Cleanup managed resources
					// no managed resources
				}
				// Released on both paths. _DestConfig is nulled even if the release throws, so a
				// later property access throws NullReferenceException.
				if (_DestConfig != null)
				{
					try 
					{
						try 
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(_DestConfig);
						} 
						catch (System.Exception e)
						{
							string err = string.Format("DestinationConfig.Dispose: exception releasing _DestConfig - {0}",e.Message);
						}
						catch
						{
							string err = string.Format("DestinationConfig.Dispose: Win32 exception releasing _DestConfig");
						}
					}
					finally
					{
						_DestConfig = null;
					}
				}
				// Cleanup unmanaged resources
				// no unmanaged resources
				_Disposed = true;
			}
		}//Dispose

		/// <summary>
		/// Destructor
		/// </summary>
		~DestinationConfig() 
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}//DestinationConfig

	}//DestinationConfig
}
