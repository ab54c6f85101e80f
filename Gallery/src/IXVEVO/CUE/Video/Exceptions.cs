using System;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// Indicates that the input file is not a supported format.
    /// <para>This exception may not have any special considerations to do Remoting, in consideration that the base exception doesn't have any.</para>
    /// </summary>
    public class UnsupportedAssetException : ApplicationException 
    {
        /// <summary>
        /// Instantiate an UnsupportedAssetException with no message or inner exception.
        /// </summary>
        public UnsupportedAssetException()
            : base()
        {
        }

        /// <summary>
        /// Instantiate an UnsupportedAssetException with a specified message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public UnsupportedAssetException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Instantiate an UnsupportedAssetException with a specified message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If this value is non-null, the current exception is raised in a catch block that handles the inner exception.</param>
        public UnsupportedAssetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Indicates that a failure that occurred media processing.
    /// </summary>
    public class VideoUtilityException : ApplicationException 
    {
        /// <summary>
        /// Instantiate a VideoUtilityException with no message or inner exception.
        /// </summary>
        public VideoUtilityException()
            : base()
        {
        }

        /// <summary>
        /// Instantiate a VideoUtilityException with a specified message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public VideoUtilityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Instantiate a VideoUtilityException with a specified message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If this value is non-null, the current exception is raised in a catch block that handles the inner exception.</param>
        public VideoUtilityException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Indicates that a failure that occurred media playback.
    /// </summary>
    public class PlaybackControlException : ApplicationException 
    {
        /// <summary>
        /// Instantiate a PlaybackControlException with no message or inner exception.
        /// </summary>
        public PlaybackControlException()
            : base()
        {
        }

        /// <summary>
        /// Instantiate a PlaybackControlException with a specified message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public PlaybackControlException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Instantiate a PlaybackControlException with a specified message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If this value is non-null, the current exception is raised in a catch block that handles the inner exception.</param>
        public PlaybackControlException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
