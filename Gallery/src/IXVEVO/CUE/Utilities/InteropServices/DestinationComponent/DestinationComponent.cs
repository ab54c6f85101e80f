using System;
using System.Collections;
using System.Collections.Specialized;

using Interop.DestComp;

namespace IXVEVO.CUE.Utilities.InteropServices.DestinationComponent
{
	/// <summary>
	/// Internal names are kept as strings. SetDestination lowers its argument, so they match
	/// whatever case the component reports.
	/// </summary>
	public class InternalNames
	{
		private InternalNames() {}

		// destination internal names
		public static readonly string SHARE2WEB_INTERNAL_NAME               = "0x00636E17";
		public static readonly string SAVE_TO_FILE_INTERNAL_NAME            = "0x00631B15";
		public static readonly string PHOTO_VIEW_CENTER_INTERNAL_NAME       = "0x00426E54";
		public static readonly string MAGIC_DISC_INTERNAL_NAME              = "0x80499D6D";
		public static readonly string MAGIC_DISC_BUTTON_INTERNAL_NAME       = "0x80442E4A";
		public static readonly string COPY_TO_CLIPBOARD_INTERNAL_NAME       = "0x0063121A";
		public static readonly string SEND_TO_PRINTER_INTERNAL_NAME         = "0x0063558C";
		public static readonly string E_MAIL_PORTAL_INTERNAL_NAME           = "0x0063249F";
		public static readonly string PAINTER_7_INTERNAL_NAME               = "0x00827DEA";
		
		// blacklisted destinations
		public static readonly string ATENASHOKUNIN_INTERNAL_NAME	        = "0x00804081";
		public static readonly string READIRIS_INTERNAL_NAME		        = "0x00025F63";
		public static readonly string HP_INSTANT_SHARE_INTERNAL_NAME        = "0x02636E17";		// Instant Share

		// exceptional destinations
		public static readonly string HP_INSTANT_SHARE_EMAI_INTERNAL_NAME   = "0x81013022";      // Instant Share Email
		public static readonly string AOL_7_INTERNAL_NAME			        = "0x010F5177";		// AOL 7
		public static readonly string AOL_8_INTERNAL_NAME			        = "0x010F8E6C";		// AOL 8
		public static readonly string WORDPAD_INTERNAL_NAME			        = "0x00117ED4";     // Microsoft WordPad
	}

	/// <summary>
	/// Class definition for DestinationComponent.
	/// </summary>
	public class DestinationComponent : IDisposable
	{
		private CUE_DestCompClass _DestComp             = null;
		private DestinationConfig _Config               = null;
		private ListDictionary _UsdCollection           = null;

		private bool _Disposed                          = false;

		/// <summary>
		/// A creation failure is swallowed and leaves _DestComp null. GetDestinationList, Find and
		/// SetDestination(string) then return or do nothing, while the other members throw.
		/// </summary>
		public DestinationComponent() 
		{
			try
			{
				_DestComp = new CUE_DestCompClass();
			}
			catch (System.Exception e)
			{
				_DestComp = null;
				string err = string.Format("DestinationComponent constructor: exception creating DestComp - {0}",e.Message);
			}
			catch 
			{
				_DestComp = null;
				string err = string.Format("DestinationComponent constructor: Win32 exception creating DestComp");
			}
		}//DestinationComponent

		/// <summary>
		/// Config wrapper property
		/// </summary>
		public DestinationConfig Config 
		{
			get 
			{
				// Created on first read and cached until Dispose. If the component returns no
				// config, this stays null and the next read asks again.
				if (_Config == null)
				{
					DestConfig cfg = _DestComp.DestConfig;
					if (cfg != null)
					{
						_Config = new DestinationConfig(cfg);
					}
				}

				return _Config;
			}
		}// Config

		/// <summary>
		/// get the list of destionations registered with the Destination Component, by category
		/// </summary>
		/// <param name="destCategory">DestinationCategory value specifying the destination type</param>
		/// <returns>a StringDictionary containing destination InternalName/Description pairs</returns>
		public StringDictionary GetDestinationList(DestinationCategory destCategory) 
		{
			StringDictionary usdList = new StringDictionary();
			// Each call replaces the cache that SetDestination(string) reads, so only destinations
			// from the latest list can be set by name.
			_UsdCollection = new ListDictionary();

			try
			{
				USDs usds = _DestComp.USDs;
				for (int i = 0; i < usds.Count; i++)
				{
					USD usd = (USD)usds.Item(i);

					// Keeps a destination only if it shares a bit with the requested category and
					// has no DPC_SERVICES bit. For example, a Category of the requested bit plus
					// DPC_SERVICES is skipped.
					if ((usd.Category & (int)destCategory) != 0 && (usd.Category & (int)DestinationCategory.DPC_SERVICES) == 0)
					{
						try
						{
							// A duplicate name makes Add throw and is skipped, so the first entry
							// wins. StringDictionary stores keys in lower case, so callers get
							// lowered names back.
							_UsdCollection.Add(usd.InternalName.ToLower(),usd);
							usdList.Add(usd.InternalName,usd.Description);
						}
						catch
						{}
					}
				}
				// Releases only the collection. The cached USD objects stay alive for
				// SetDestination and are released in Dispose.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(usds);
			}
			catch
			{}

			// If enumeration throws, whatever was gathered so far is returned. The result is empty
			// when the component is unavailable.
			return usdList;


		}//GetDestinationList

		/// <summary>
		/// find a specific destination by internal name or U3 id
		/// </summary>
		/// <param name="internalName">internal name or U3 id (e.g. "0x00636e17") of destination to find</param>
		/// <returns>a Destination object for the specified destination</returns>
		public Destination Find(string internalName) 
		{
			// Returns null when the name is unknown or the lookup throws. The returned Destination
			// owns the USD and releases it on Dispose.
			Destination dest = null;
			try 
			{
				USD usd = null;
				_DestComp.Find(internalName,ref usd);
				if (usd != null)
				{
					dest = new Destination(usd);
				}

			} 
			catch
			{
				// probably doesn't exist on the system
			}

			return dest;

		}//Find

		/// <summary>
		/// set the destination for the next image delivery
		/// </summary>
		/// <param name="internalName">internal name or U3 id of the destination</param>
		public void SetDestination(string internalName) 
		{
			try 
			{
				// Only names cached by the last GetDestinationList resolve. An unknown name passes
				// null to the component. A call made before any list throws inside and is ignored.
				_DestComp.USD = (USD)_UsdCollection[internalName.ToLower()];
			} 
			catch
			{
				// probably doesn't exist
			}
		}//SetDestination

		/// <summary>
		/// set the destination for the next image delivery
		/// </summary>
		/// <param name="dest">Destination to deliver the next image too</param>
		public void SetDestination(Destination dest)
		{
			// The Destination keeps ownership of its USD. Disposing it releases the object the
			// component now points at.
			_DestComp.USD = dest.USD;
		}//SetDestination

		/// <summary>
		/// deliver the image(s) to the currently-set destination
		/// </summary>
		public void SendToDestination() 
		{
			// Delivers the files queued with AddFile or AddFiles to the destination set last.
			_DestComp.SendToDestination();
		}//SendToDestination

		/// <summary>
		/// add a file to the current delivery
		/// </summary>
		/// <param name="fileName">complete path to the target image file</param>
		/// <param name="lastFile">flag specifying whether this is the last file to be delivered</param>
		/// <param name="copyFile">flag specifying whether the destination should delete the source file after delivery</param>
		public void AddFile(string fileName, bool lastFile, bool copyFile) 
		{
			// The component takes ints for the flags: true is sent as 1, false as 0.
			_DestComp.SetSourceName(fileName,lastFile?1:0,copyFile?1:0);
		}//AddFile

		/// <summary>
		/// add a collection of files to the current delivery
		/// </summary>
		/// <param name="files">array of complete file paths (to target images)</param>
		/// <param name="lastFile">flag specifying whether this is the last file to be delivered</param>
		/// <param name="copyFiles">flag specifying whether the destination should delete the source files after delivery</param>
		public void AddFiles(StringCollection files, bool lastFile, bool copyFiles) 
		{
			// A null or empty collection throws here, before anything is queued.
			if (files == null || files.Count < 1)
			{
				throw new ArgumentException("DestinationComponent.AddFiles:  file collection must contain at least one entry","files");
			}

			// All but the last file are sent with a lastFile of 0, so the caller's flag applies
			// only to the final entry. For example, three files send 0, 0, lastFile.
			for (int i = 0; i < files.Count - 1; i++)
			{
				_DestComp.SetSourceName(files[i],0,copyFiles?1:0);
			}
			// for last file send "lastFile" flag as given
			_DestComp.SetSourceName(files[files.Count - 1],lastFile?1:0,copyFiles?1:0);			
		}//AddFiles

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
		/// Clients cannot call this method. They must use the Dispose() method.
		/// </remarks>
		/// <param name="disposing">Whether or not clients are releasing object (not garbage collector)</param>
		protected virtual void Dispose(bool disposing) 
		{
			// This guard makes repeated Dispose calls do nothing.
			if (!_Disposed) 
			{
				// _Config has its own finalizer, so it is disposed only on the explicit path.
				if (disposing) 
				{
					// Cleanup managed resources
					if (_Config != null)
					{
						_Config.Dispose();
						_Config = null;
					}
				}
				// COM references are released on both paths, including from the finalizer.
				if (_DestComp != null)
				{
					try 
					{
						System.Runtime.InteropServices.Marshal.ReleaseComObject(_DestComp);
					} 
					catch (System.Exception e)
					{
						string err = string.Format("DestinationComponent.Dispose: exception releasing _DestComp - {0}",e.Message);
					}
					catch
					{
						string err = string.Format("DestinationComponent.Dispose: Win32 exception releasing _DestComp");
					}
					finally
					{
						_DestComp = null;
					}
				}
				// cleanup cached USD dictionary
				if (_UsdCollection != null)
				{
					// Each USD cached by GetDestinationList is released once here. A failed
					// release does not stop the rest.
					IDictionaryEnumerator enumerator = _UsdCollection.GetEnumerator();
					while (enumerator.MoveNext())
					{
						try 
						{
							USD usd = (USD)enumerator.Value;
							System.Runtime.InteropServices.Marshal.ReleaseComObject(usd);
						} 
						catch (System.Exception e)
						{
							string err = string.Format("DestinationComponent.Dispose: exception releasing cached USD - {0}",e.Message);
						}
						catch
						{
							string err = string.Format("DestinationComponent.Dispose: Win32 exception releasing cached USD");
						}
					}
					_UsdCollection.Clear();
					_UsdCollection = null;
				}
				// Cleanup unmanaged resources
				// no unmanaged resources
				_Disposed = true;
			}
		}//Dispose

		/// <summary>
		/// Destructor
		/// </summary>
		~DestinationComponent() 
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			Dispose(false);
		}//DestinationComponent

	}//DestinationComponent
}
