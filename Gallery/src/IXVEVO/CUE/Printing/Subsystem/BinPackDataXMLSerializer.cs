using System;
using System.Xml.Serialization;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// Serializer for the bin packing request: the print application writes a BinPackData with it
	/// and the bin packing layout plug-in reads it back.
	/// </summary>
	public class BinPackDataXMLSerializer : XmlSerializer
	{
		public BinPackDataXMLSerializer() : base(typeof(BinPackData))
		{
		}
	}
}
