namespace IXVEVO.CUE.Printing.Apps.PhotoPrint
{
	/// <summary>
	/// Holds image data.
	/// </summary>
	public class VirtualImage
	{
		#region Class Attributes...
		
		/// <summary>
		/// Holds the full file path; callers match images by this value.
		/// </summary>
		private string imgPath;
		
		private IXVEVO.CUE.Printing.Subsystem.Photo pPhoto;
		
		#endregion
		
		
		//**********************************************************************
		/// <summary>
		/// VirtualImage Constructor
		/// </summary>
		public VirtualImage()
		{
		}
		
		
		#region Class Properties...
		
		//**********************************************************************
		/// <summary>
		/// Gets or sets the image name.
		/// </summary>
		/// <value>
		/// string
		/// </value>
		public string ImageName
		{
			get
			{
				return this.imgPath;
			}
			set
			{
				this.imgPath = value;
			}
		}
		
		/// <summary>
		/// The matching entry in the bin-pack photo list; PhotoPrint sets it when it creates this
		/// image.
		/// </summary>
		public IXVEVO.CUE.Printing.Subsystem.Photo BpPhoto
		{
			get { return pPhoto; }
			set { pPhoto = value; }
		}
		
		#endregion
		
	}
}
