namespace IXVEVO.InstantShare
{
	/// <summary>
	/// Summary description for ServicePhotoShare.
	/// </summary>
	public class ServicePhotoShare
	{
		// Email service parameters
		public string To;
		/// <summary>
		/// A plain holder for the email fields, with no serializer attributes of its own.
		/// </summary>
		public string From;
		public string Subject;
		public string Message;
		public string EmailStyle;

		public int ServiceType;
		public string DeviceType;
		
		public ServicePhotoShare()
		{
		}
	}
}
