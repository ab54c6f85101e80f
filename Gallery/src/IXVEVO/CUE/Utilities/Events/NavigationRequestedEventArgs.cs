using System;

namespace IXVEVO.CUE.Utilities.Events
{
	/// <summary>
	/// Provides data for the IXVEVO.CUE.Utilities.ImageSupport.NavigationRequested event.
	/// </summary>
	public class NavigationRequestedEventArgs : System.EventArgs
	{
		private NavigationRequest _NavigationRequest;
		/// <summary>
		/// Index into the caller's image list; no range check is made here.
		/// </summary>
		private int _Position; //It will indicate which image to display

		/// <summary>
		/// Initializes a new instance of the IXVEVO.CUE.Utilities.Events.NavigationRequestedEventArgs class.
		/// </summary>
		public NavigationRequestedEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the IXVEVO.CUE.Utilities.Events.NavigationRequestedEventArgs class.
		/// </summary>
		/// <param name="request">The requested navigation direction.</param>
		/// <param name="position">The position in the array of the image to load.</param>
		public NavigationRequestedEventArgs(NavigationRequest request, int position)
		{
			// Both values are stored as given, with no validation.
			_NavigationRequest=request;
			_Position=position;
		}


		/// <summary>
		/// Gets or sets the next or previous navigation request .
		/// </summary>
		/// <returns>
		/// A IXVEVO.CUE.Utilities.Events.NavigationRequest enumerated value (either
		/// IXVEVO.CUE.Utilities.Events.NavigationRequest.Next or
		/// IXVEVO.CUE.Utilities.Events.NavigationRequest.Previous) that indicates whether
		/// to navigate to the next or the previous file.
		/// </returns>
		public NavigationRequest NavigationRequest
		{
			get
			{
				return _NavigationRequest;
			}
			set
			{
				_NavigationRequest=value;
			}
		}

		/// <summary>
		/// Gets or sets the position in the array of the image to load.
		/// </summary>
		public int Position
		{
			get
			{
				return _Position;
			}
			set
			{
				_Position=value;
			}
		}
	}
}
