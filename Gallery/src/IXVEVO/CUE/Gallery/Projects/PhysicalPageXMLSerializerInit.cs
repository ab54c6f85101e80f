/*
 * Creates one PhysicalPageXMLSerializer the first time PhysicalPageSerializer is read and returns
 * that same shared instance on every later call; the public field can also be read or set
 * directly.
 */
using System.Xml.Serialization;





namespace IXVEVO.CUE.Gallery.Projects
{
    public class PhysicalPageXMLSerializerInit
    {
        public static XmlSerializer  _PhysicalPageSerializer  = null;

        public static XmlSerializer  PhysicalPageSerializer
        {
            get
            {
                if(_PhysicalPageSerializer == null)
                {
                    _PhysicalPageSerializer = new PhysicalPageXMLSerializer();
                }

                return _PhysicalPageSerializer;
            }
        }
	} // PhysicalPageSerializerInit
} // namespace end
