/*
 * Holds one service's read-only description (type codes, names, tooltip, accepted file types and
 * upload size limit) and loads its small and large icons from file paths. Each icon property calls
 * GetBitmap on first access and caches the result in a field, so later reads return the same
 * Bitmap instance. ToString returns the short name.
 */
using System.Drawing;
using System.Web;


namespace IXVEVO.InstantShare
{
	/// <summary>
	/// Summary description for ServiceInfo.
	/// </summary>
	public class ServiceInfo
	{
		public readonly int ServiceType;
		public readonly int IntentType;
		public readonly string FileTypes;
		public readonly string ServiceName;
		public readonly string ServiceShortName;
		public readonly string ServiceTooltip;
		public readonly string Description;
		public readonly uint MaxUploadFileSize;
		private string SmIconPath;
		private Bitmap SmIconBmp;
		private string LgIconPath;
		private Bitmap LgIconBmp;
		private HPISTrace trace = HPISTrace.Instance;
		
		public ServiceInfo(int ServiceType, int IntentType, string FileTypes,
			string ServiceName, string ServiceShortName, string ServiceTooltip,
			string Description, uint MaxUploadFileSize, string SmIconPath, string LgIconPath)
		{
			this.ServiceType		= ServiceType;
			this.IntentType         = IntentType;
			this.FileTypes			= FileTypes;
			this.ServiceName        = ServiceName;
			this.ServiceShortName   = ServiceShortName;
			this.ServiceTooltip     = ServiceTooltip;
			this.Description        = Description;
			this.MaxUploadFileSize  = MaxUploadFileSize;
			this.SmIconPath			= SmIconPath;
			this.LgIconPath			= LgIconPath;
		}

		// property for small icon
		public Bitmap IconBmp
		{
			get
			{
				// A failed load still caches the 1x1 placeholder because it is not null, so a
				// missing icon file is not retried on later reads.
				if (SmIconBmp == null )
				{
					SmIconBmp = GetBitmap(SmIconPath);
				}

				return SmIconBmp;
			}
		}

		public Bitmap LargeIconBmp
		{
			get
			{
				if (LgIconBmp == null )
				{
					LgIconBmp = GetBitmap(LgIconPath);
				}

				return LgIconBmp;
			}
		}

		// returns an in-memory copy of the icon file, or a 1x1 bitmap if it cannot be loaded
		private Bitmap GetBitmap(string iconpath)
		{
			Bitmap returnBmp;
			try
			{
				// Copying into a new Bitmap and then disposing the one opened from the path
				// releases the file lock GDI+ holds on an image loaded from a file.
				Bitmap BmpTmp = new Bitmap(iconpath);
				returnBmp = new Bitmap(BmpTmp, BmpTmp.Size);
				BmpTmp.Dispose();
			}
			catch (System.Exception except)
			{
				// Any failure, such as a missing file, a null path or an unreadable image, returns
				// a 1x1 bitmap, so the icon properties never return null.
				returnBmp = new Bitmap(1,1);
				this.trace.Error("HPISAPI.InitializeServiceClassListArray", "Exception on file: " + iconpath);
				this.trace.Exception("HPISAPI.InitializeServiceClassListArray", except);				
			}

			return returnBmp;
		}

		public override string ToString()
		{
			return ServiceShortName;
		}
	}
}
