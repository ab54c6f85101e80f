namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// GenericProjectType defines the set of all
    /// project type that are allowed by the system
    /// </summary>
    public enum GenericProjectType
    {
        /// <summary>
        /// Card, Album and Flyer are the project kinds the library models; Other covers the rest.
        /// </summary>
        Card, Album, Flyer, Other
    }

    /// <summary>
    /// ScalableType defines the set of all
    /// scalable types that are allowed by the 
    /// system
    /// </summary>
    public enum ScalableType
    {
        /// <summary>
        /// The lower-case member names are kept as written because the enum names double as text
        /// values.
        /// </summary>
        yes, no // see page layout model docs
    }

    /// <summary>
    /// StylePosType defines the set of all
    /// possible position types that are allowed by the 
    /// system
    /// </summary>
    public enum StylePosType
    {
        /// <summary>
        /// The values mirror the position names used in style text, with none meaning no position
        /// was set.
        /// </summary>
        absolute, relative, none // see page layout model docs
    }

    /// <summary>
    /// HPPageOrientation defines the set of all page orientation types that
    /// are allowed by the system
    /// </summary>
    public enum HPPageOrientation
    {
        // pages don't make any statement about their orientation
        Document,

        // pages support "landscape" printing
        Landscape,

        // pages support "portrait" printing
        Portrait
    }

    public enum HPType
    {
        /// <summary>
        /// The member names are used as written, including TextEditabe; renaming one changes its
        /// text form.
        /// </summary>
        Page, SubPage, 
        TextEditabe, TextStatic, 
        PhotoDecoration, PhotoEmpty, PhotoInsertable, PhotoThumbnail,
        BorderOnly, None
    }

    /// <summary>
    /// HPCaptionTextType defines the set of all caption text style types that
    /// are allowed by the system. Text, paragraphs, and lines are
    /// always one of the following.
    /// </summary>
    public enum HPCaptionTextType
    {
        // the associated text is considered a caption
        Caption,

        // the associated text is not a caption
        NonCaption,

        // HPCaptionTextType isn't appropriate because this is not
        // a leaf node.
        None
    }

    public enum DrawingObjectType
    {
        Image,Text
    }
} // end of namespace IXVEVO.CUE.Gallery.Projects
