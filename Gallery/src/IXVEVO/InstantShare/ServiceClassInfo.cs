using System.Drawing;


namespace IXVEVO.InstantShare
{
	/// <summary>
	/// This class provides information about a service class.
	/// </summary>
	public class ServiceClassInfo
	{
		/// <summary>
		/// Describes a group of services; Services holds the same array the caller passed in, not a
		/// copy.
		/// </summary>
		public readonly int ServiceClass;
		public readonly ServiceInfo[] Services;
		public readonly string ServiceClassName;
		public readonly string ServiceClassShortName;
		public readonly string ServiceClassTooltip;
		public readonly string Description;
		public readonly string UIContext;
		private string SmIconPath;
		private Bitmap SmIconBmp;
		private string LgIconPath;
		private Bitmap LgIconBmp;
		private HPISTrace trace = HPISTrace.Instance;


		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="ServiceClass">global</param>
		/// <param name="ServiceTypes">global</param>
		/// <param name="ServiceClassName">global</param>
		/// <param name="ServiceClassShortName">global</param>
		/// <param name="ServiceClassTooltip">global</param>
		/// <param name="Description">global</param>
		/// <param name="SmIconPath">for the sm icon on the file system</param>
		/// <param name="LgIconPath">for the lg icon on the file system</param>
		/// <param name="UIContext">for app to ensure iconID matches that of the UI</param>
		public ServiceClassInfo
			(
			int							ServiceClass,
			ServiceInfo[]				ServiceTypes,
			string						ServiceClassName,
			string						ServiceClassShortName,
			string						ServiceClassTooltip,
			string						Description,
			string 						SmIconPath,
			string 						LgIconPath,
			string						UIContext
			)
		{
			this.ServiceClass            = ServiceClass;
			this.Services                = ServiceTypes;
			this.ServiceClassName        = ServiceClassName;
			this.ServiceClassShortName   = ServiceClassShortName;
			this.ServiceClassTooltip     = ServiceClassTooltip;
			this.Description             = Description;
			this.SmIconPath				 = SmIconPath;
			this.LgIconPath				 = LgIconPath;
			this.UIContext				 = UIContext;
		}

		// property for small icon
		public Bitmap IconBmp
		{
			get
			{
				// Loaded on the first get and then cached; a failed load stays as the 1x1
				// placeholder.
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
				// Copy the image and then dispose the file-backed bitmap so that the icon file is
				// not left locked.
				Bitmap BmpTmp = new Bitmap(iconpath);
				returnBmp = new Bitmap(BmpTmp, BmpTmp.Size);
				BmpTmp.Dispose();
			}
			catch (System.Exception except)
			{
				// Any failure, such as a missing path or an invalid image, turns into a 1x1 bitmap
				// and a trace entry instead of an exception.
				returnBmp = new Bitmap(1,1);
				this.trace.Error("HPISAPI.InitializeServiceClassListArray", "Exception on file: " + iconpath);
				this.trace.Exception("HPISAPI.InitializeServiceClassListArray", except);				
			}

			return returnBmp;
		}

		public override string ToString()
		{
			return ServiceClassShortName;
		}
	}
}
