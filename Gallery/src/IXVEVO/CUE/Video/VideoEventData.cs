/*
 * Holds the payloads for video state, audio state and play error events as plain EventArgs classes
 * with settable properties, so a sender can create one empty and fill it in or, for errors, pass
 * both values to the constructor. The parameterless constructors start each payload at None, or at
 * UnknownErr with an empty message.
 */
using System;

namespace IXVEVO.CUE.Video
{
    public class VideoStateChangedEventArgs : EventArgs
    {
        private VideoState _VideoState;

        public VideoStateChangedEventArgs()
        {
            _VideoState = VideoState.None;
        }

        public VideoState VideoState
        {
            get { return _VideoState; }
            set { _VideoState = value; }
        }
    }

    public class AudioStateChangedEventArgs : EventArgs
    {
        private AudioState _AudioState;

        public AudioStateChangedEventArgs()
        {
            _AudioState = AudioState.None;
        }

        public AudioState AudioState
        {
            get { return _AudioState; }
            set { _AudioState = value; }
        }
    }

    public class PlayErrorEventArgs : EventArgs
    {
        private PlayError _PlayError;
        private string _ErrorMessage;

        public PlayErrorEventArgs()
        {
            _PlayError = PlayError.UnknownErr;
            _ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Arguments are stored as given, so a null message stays null rather than becoming empty.
        /// </summary>
        public PlayErrorEventArgs (PlayError errEnum, string errMsg)
        {
            _ErrorMessage = errMsg;
            _PlayError = errEnum;
        }

        public PlayError PlayError
        {
            get { return _PlayError; }
            set { _PlayError = value; }
        }
        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }
    }
}
