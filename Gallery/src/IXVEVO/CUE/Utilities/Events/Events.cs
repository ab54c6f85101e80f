using System.Windows.Forms;


namespace IXVEVO.CUE.Utilities.Events
{
	/// <summary>
	/// Summary description for Events.
	/// </summary>

  public enum NavigationRequest{
    First = 0,
    Previous,
    Next,
    Last
  }//public enum NavigationRequest

  // Needed for zoomchanged event
  public delegate void ZoomChangedEventHandler(object sender, ZoomChangedEventArgs args);

  /// <summary>
  /// Raised with the NavigationRequest values defined above.
  /// </summary>
  public delegate void NavigationRequestedEventHandler(object sender, NavigationRequestedEventArgs args);
}
