using System;

namespace IXVEVO.CUE.Video
{
    /// <summary>
    /// A format a video can be saved in: its save type, the text shown for it and the file
    /// extension (with the dot) of a file in that format.
    /// </summary>
    public class SaveFormat
    {
        private SaveType _SaveType;
        private String _Description;
        private String _Extension;

        public SaveFormat(SaveType saveType, string description, string extension)
        {
            _SaveType = saveType;
            _Description = description;
            _Extension = extension;
        }

        public SaveType SaveType
        {
            get { return _SaveType; }
        }

        public String Description
        {
            get { return _Description; }
        }

        public String Extension
        {
            get { return _Extension; }
        }
    }
}
