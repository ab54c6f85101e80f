using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// Layout services
    /// </summary>
    public abstract class LayoutServices
    {
        /// <summary>
        /// CreateDocument
        /// </summary>
        /// <param name="inputXMLDocument">inputXMLDocument</param>
        /// <param name="printDocument">printDocument</param>
        /// <param name="numberPages">numberPages</param>
        /// <returns>document</returns>
        public abstract string CreateDocument(string inputXMLDocument, PrintDocument printDocument, out int numberPages);

        /// <summary>
        /// ValidateDocument
        /// </summary>
        /// <param name="inputXMLDocument">inputXMLDocument</param>
        /// <param name="printDocument">printDocument</param>
        /// <returns>boolean</returns>
        public abstract bool ValidateDocument(string inputXMLDocument, PrintDocument printDocument);
    }
}
