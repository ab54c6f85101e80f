using System;
using System.Globalization;

namespace IXVEVO.CUE.Utilities.Events
{
	/// <summary>
	/// Provides data for the IXVEVO.CUE.Utilities.Events.ZoomChanged event.
	/// </summary>
	public class ZoomChangedEventArgs : System.EventArgs
	{
        /// <summary>
		/// Creates a new instance of the IXVEVO.CUE.Utilities.Events.ZoomChangedEventArgs class.
		/// </summary>
		public ZoomChangedEventArgs()
		{
		}

		/// <summary>
		/// Initializes a new instance of the IXVEVO.CUE.Utilities.Events.ZoomChangedEventArgs class.
		/// </summary>
		/// <param name="zoomFactor">The increment/decrement of the zoom factor.</param>
		public ZoomChangedEventArgs(float zoomFactor)
		{
			_ZoomFactor=zoomFactor;
		}


		/// <summary>
		/// This constant will be used when we need to zoom to fit whenever
		/// the form is resized.
		/// </summary>
		public const float ZoomToFitFactor=-1;

		/// <summary>
		/// A value of -1 (ZoomToFitFactor) means fit to window rather than a percentage; 0.95 means
		/// 95%.
		/// </summary>
		private float				_ZoomFactor;

		/// <summary>
		/// Gets or sets the percentage to zoom as a decimal -- for example, 0.95 for 95%
		/// Morever, this variable will tell us whether we have to zoom to fit the image
		/// to the screen.  If that is the case then zoomFactor will have a value of -1.
		/// </summary>
		/// <return>
		/// The percentage to zoom as a decimal.
		///</return>
		public float ZoomFactor
		{
			get {return _ZoomFactor;}
			set {_ZoomFactor=value;}
		}

		public override bool Equals(object obj)
		{
			// If parameter is null or Objects are not of the same type, return false.
			if (obj == null || GetType() != obj.GetType()) return false;

			// Return true if the fields all match
			ZoomChangedEventArgs that = obj as ZoomChangedEventArgs;
			// Exact float comparison, so 0.95f and a computed 0.9500001f are not equal.
			return _ZoomFactor.Equals(that.ZoomFactor);
		}

		public override int GetHashCode()
		{
			// Consistent with Equals: equal factors give equal hash codes.
			return _ZoomFactor.GetHashCode();
		}

		public override string ToString()
		{
			// P0 multiplies by 100 and rounds, so 0.95 shows as "95 %" in the current culture, and
			// ZoomToFitFactor shows as "-100 %".
			return string.Format(CultureInfo.CurrentCulture, "{0:P0}", _ZoomFactor);
		}
	}
}
