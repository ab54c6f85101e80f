#region Using System
using Microsoft.Win32;
#endregion


namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Defines the different kinds of knob styles
    /// </summary>
    public enum KnobStyles
    {
        /// <summary>
        /// Point responsible for increment of value
        /// </summary>
        PointUp,
        /// <summary>
        /// Point responsible for decrement of value
        /// </summary>
        PointDown,
        /// <summary>
        /// No point
        /// </summary>
        NoPoint,
        /// <summary>
        /// Left endpoint
        /// </summary>
        StopLeft,
        /// <summary>
        /// Right endpoint
        /// </summary>
        StopRight
    }
}
