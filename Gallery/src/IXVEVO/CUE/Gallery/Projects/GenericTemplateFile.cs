using System;
using System.Xml;
using System.Xml.Serialization;


namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// The generalized template file definition
    /// template digest file.
    /// </summary>
    public class GenericTemplateFile
    {
        /// <summary>
        /// Duplex is not written directly; its text form goes through SRO_Duplex as the duplex
        /// attribute.
        /// </summary>
        [XmlIgnore()]
        public TemplateDuplex Duplex
        {
            get
            {
                return _Duplex;
            }
            set
            {
                _Duplex = value;
            }
        }

        [XmlAttribute(AttributeName="duplex")]
        public string SRO_Duplex
        {
            get
            {
                return this._Duplex.ToString();
            }
            set
            {
                // Parsing ignores case, so "back" and "Back" both map to Back; an unknown name
                // throws ArgumentException.
                _Duplex = (TemplateDuplex)Enum.Parse(typeof(TemplateDuplex), value, true);
            }
        }

        [XmlAttribute(AttributeName="desc")]
		public string Description;

		/// <summary>
		/// The element's text content holds the template file name, with the description and duplex
		/// kept as attributes.
		/// </summary>
		[XmlText]
		public string TemplateFileName;

		# region Constructors, Destructor, Finalizer, and Members
        
        // declare a private member variable that does not beocme an attribute
        TemplateDuplex _Duplex = TemplateDuplex.Front;

        # endregion
    
    } // end of GenericTemplateFile

    public enum TemplateDuplex
    {
        Front,
        Back
    }

} // endof namespace IXVEVO.CUE.Gallery.Projects
