using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing.Printing;
using IXVEVO.CUE.Printing;
using IXVEVO.CUE.Printing.PageLayoutModel;
using IXVEVO.CUE.Gallery.Projects;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// Project Template Layout Service. Supports printing locals projects themed with Templates
    /// </summary>
    public class ProjectTemplateLayoutServices : LayoutServices
    {
        #region Fields

        // Keep all serializer objects as static instances
        static XmlSerializer _LayoutSerializer    = new PrintLayoutSerializer();

        Project _ProjectDataModel = null;
        PrintLayout _PageLayoutModel = null;
        ProjectConverter _ProjectConverter = null;
        private System.Globalization.CultureInfo _InvariantCulture = System.Globalization.CultureInfo.InvariantCulture;

        #endregion

        #region Constructor/Destructor

        public ProjectTemplateLayoutServices() : base()
        {
            _ProjectConverter = new ProjectConverter();
        }

        #endregion

        #region Overriden Methods from LayoutServices

        /// <summary>
        /// This function will:
        /// 1) Process the XML input , evaluate project files (*png/ *.template) and file names and create a serialized Project object
        /// 2) convert the project into a print layout and serialize it
        /// </summary>
        /// <param name="inputXMLDocument">contains the XML path for the local project</param>
        /// <param name="printDocument">contains the print document object</param>
        /// <param name="numberPages">
        /// contains the number of pages in the print layout
        /// </param>
        /// <returns>returns the serialized Print Layout object </returns>
        public override string CreateDocument(string inputXMLDocument, PrintDocument printDocument, out int numberPages)
        {
            string xmlLocation ="";
            string basepath = "";
            bool templatedirfound = false;
            // An empty input string yields an empty layout and zero pages without parsing; a null
            // input is not checked here and would fail on Length.
            if (inputXMLDocument.Length == 0)
            {
                numberPages = 0;
                return "";
            }
            Project project = new Project();
            XmlTextReader reader = null;
            try{
                // Read in the document
                reader = new XmlTextReader(new StringReader(inputXMLDocument));
                // The outer loop walks the whole document. A FileNames element with content lists
                // page files, and an empty FileNames element switches parsing to template layouts
                // for everything after it.
                while (reader.Read())
                {
                    if ((String.Compare("FileNames", reader.LocalName, true, _InvariantCulture) == 0) &&
                        (reader.NodeType == XmlNodeType.Element))
                    {
                        if(!reader.IsEmptyElement)
                        {
                            // This inner loop reads to the end of the document, so any Layout
                            // elements after a non-empty FileNames block are never reached by the
                            // template branch.
                            while (reader.Read())
                            {
                                while ((String.Compare("Name", reader.LocalName, true, _InvariantCulture) == 0) &&
                                    (reader.NodeType == XmlNodeType.Element))
                                {
                                   
                                    xmlLocation = reader.ReadElementString(); //Reads the string;
                                    project.AddPages(xmlLocation);
                                    // The base path is everything before the last directory separator plus a
                                    // trailing separator, e.g. "/p/a.png" gives "/p/". A name
                                    // with no separator makes LastIndexOf return -1 and Remove
                                    // throw, which surfaces as the ArgumentException below.
                                    int i = xmlLocation.LastIndexOf(Path.DirectorySeparatorChar);
                                    // Each Name overwrites basepath, so only the folder of the
                                    // last file read is passed to the converter.
                                    basepath=xmlLocation.Remove(i,xmlLocation.Length-i);
                                    basepath += Path.DirectorySeparatorChar;
                                    Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info,"PTLS - Found XML file to parse: " + xmlLocation);
                                }
                            }
                        }
                        else
                            templatedirfound=true;
                    }
                    else if(templatedirfound)
                    {
                        // Once templatedirfound is set, this loop also consumes the rest of the
                        // document, so the outer loop ends after it.
                        TemplateFileCollection layout = new TemplateFileCollection();
                        bool nodeReady = false;
                        while (nodeReady || reader.Read())
                        {
                            nodeReady = false;
                            if ((String.Compare("Layout", reader.LocalName, true, _InvariantCulture) == 0) &&
                                (reader.NodeType == XmlNodeType.Element))
                            {
                                //Start of layout
                                layout = new TemplateFileCollection();
                            }
                            if ((String.Compare("Name", reader.LocalName, true, _InvariantCulture) == 0) &&
                                (reader.NodeType == XmlNodeType.Element))
                            {
                                GenericTemplateFile template = new GenericTemplateFile();

                                // Duplex is set only when the Name element has attributes; any
                                // attribute value other than "back", including a missing duplex
                                // attribute, means Front.
                                if(reader.HasAttributes)
                                {
                                    string attribute = reader.GetAttribute("duplex");
                                    if(String.Compare("back", attribute, true, _InvariantCulture) == 0)
                                        template.Duplex = TemplateDuplex.Back;
                                    else
                                        template.Duplex = TemplateDuplex.Front;
                                }

                                // ReadElementString leaves the reader on the node after the
                                // element, so that node is examined in the next iteration
                                // without another Read.
                                xmlLocation = reader.ReadElementString(); //Reads the string;
                                int i = xmlLocation.LastIndexOf(Path.DirectorySeparatorChar);
                                basepath=xmlLocation.Remove(i,xmlLocation.Length-i);
                                basepath += Path.DirectorySeparatorChar;   
                                template.TemplateFileName = xmlLocation;
                                layout.Add(template);
                                nodeReady = true;
                                continue;

                            }
                            if ((String.Compare("Layout", reader.LocalName, true, _InvariantCulture) == 0) &&
                                (reader.NodeType == XmlNodeType.EndElement)) 
                            {
                                // Layouts with no Name entries are dropped instead of being added
                                // empty.
                                if(layout.Count != 0)
                                    project.AddLayouts(layout,null);
                                //End of Layout
                            }
                        }
                    }
                }
                ProjectSerializer ps = new ProjectSerializer(project);
                _ProjectDataModel = ps.ProjectFileInfo;
            }
            catch (Exception e)
            {
                // Calls ToString only so the variable counts as used; the message is included in
                // the rethrown exception.
                e.ToString();
                Trace.WriteLineIf(PrintCoreTracing.GetTrace().Exception, 
                    "ProjectTemplateLayoutServices - cannot deserialize projects xml string");
                // Any parse or project-building failure is reported as an ArgumentException that
                // carries the inner exception text.
                throw new System.ArgumentException(
                    "ProjectTemplateLayoutServices - cannot deserialize projects xml string - " + e.ToString());
            }
            finally{
                if(reader!=null)
                    reader.Close();
            }

            // now we have project data object so we need to provide layout to the 
            // allow printing of the project
            _PageLayoutModel = _ProjectConverter.ToPrintLayout(_ProjectDataModel,printDocument,basepath);

            Trace.WriteLineIf(PrintCoreTracing.GetTrace().Info, 
                "PTLS - Finished converting projects data -> page layout data");
            // now make a serialized version of the layout
            try
            {
                StringWriter writer = new StringWriter(System.Globalization.CultureInfo.InvariantCulture);
                _LayoutSerializer.Serialize(writer, _PageLayoutModel);
                writer.Close();

                // how many pages did we do ... so we can support multi page projects
                numberPages = _PageLayoutModel.Pages.Count;

                //  return Object in string format
                string retLayout = writer.ToString();
                // Close was already called above; calling it again is harmless, and ToString still
                // returns the buffered text after closing.
                writer.Close();
                return retLayout;
            }
            catch (Exception e)
            {
                e.ToString();  // to avoid FxCop
                Trace.WriteLineIf(PrintCoreTracing.GetTrace().Exception, "ProjectTemplateLayoutServices - cannot serialize print layout object to string");
                // Unlike the parse failure, this message does not include the inner exception
                // text.
                throw new System.ArgumentException("ProjectTemplateLayoutServices - cannot serialize print layout object to string");
            }
        }

        /// <summary>
        /// Validates Project XML by trying to create the document from it.
        /// </summary>
        /// <param name="inputXMLDocument">The document to validate.</param>
        /// <param name="printDocument">The print document involved with printing.</param>
        /// <returns>Whether the projects was valid.</returns>
        public override bool ValidateDocument(string inputXMLDocument, PrintDocument printDocument)
        {
            try
            {
                int Pages;
                // Validation runs the full conversion, so it has the same side effects as
                // CreateDocument, including replacing the stored project and layout models.
                CreateDocument(inputXMLDocument, printDocument, out Pages);
                return true;
            }
            catch
            {
                // Every exception, whatever its kind, counts as an invalid document.
                return false;
            }
        }

        #endregion
    }
}
