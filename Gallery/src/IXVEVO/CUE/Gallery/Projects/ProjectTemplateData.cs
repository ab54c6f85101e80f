using System;
using System.Xml.Serialization;

namespace IXVEVO.CUE.Gallery.Projects
{
    /// <summary>
    /// Abstract class for all template data types.
    /// Template data types inherit from this class, which
    /// is the base class.
    /// </summary>
    public abstract class ProjectTemplateData
    {

        # region Methods and Properties

        /// <summary>
        /// Instance of a project object/.
        /// </summary>
        /// <value>A Project object/</value>
        public Project Prjct
        {
            get
            {
                return _prjct;
            }
            set
            {
                _prjct = value;
            }
        } // end of property Prjct
        /// <summary>
        /// Instance of a project serializer.
        /// </summary>
        /// <value>A Project Serializer object.</value>
        public ProjectSerializer PrjctSerial
        {
            get
            {
                return _prjctSerial;
            }
            set
            {
                _prjctSerial = value;
            }
        } // end of property PrjctSerial
        /// <summary>
        /// Store the template file name that defines the
        /// collection of template pages.
        /// </summary>
        public string TemplateFilename
        {
            get
            {
                return _templateFilename;
            }
            set
            {
                _templateFilename = value;
            }
        } // end of property TemplateFilename

        #endregion

        #region Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        protected ProjectTemplateData()
        {
            string strHoldMessage = null;
            const string C_SZ_MODULE = "ProjectTemplateData";
            const string C_SZ_METHOD = "Default Constructor";
            try
            {
                strHoldMessage = "S T A R T  Default Constructor.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                strHoldMessage = "Clear Template Data.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // The constructor delegates to ClearTemplateData so a new instance always starts
                // with a fresh Project and a serializer bound to it, never with null members.
                this.ClearTemplateData();
            } // end of try
            finally
            {
                strHoldMessage = "E N D  Default Constructor.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
            } // end of finally
            return;
        } // end of method ProjectTemplateData ()
        /// <summary>
        /// Clear out the template data.
        /// </summary>
        public void ClearTemplateData()
        {
            string strHoldMessage = null;
            const string C_SZ_MODULE = "ProjectTemplateData";
            const string C_SZ_METHOD = "ClearTemplateData()";
            try
            {
                strHoldMessage = "S T A R T  ClearTemplateData().";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                strHoldMessage = "Construct Project Object.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // A new Project replaces any earlier one, so pages loaded from a previous template
                // are dropped rather than merged.
                this.Prjct = new Project();
                if (this.Prjct == null)
                {
                    throw new NullReferenceException
                        ("Null Project Object Reference.");
                }
                strHoldMessage = "Construct Project Serializer Object.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // The serializer is built around this exact Project instance; if Prjct is replaced
                // later without rebuilding the serializer, the two refer to different objects.
                this.PrjctSerial = new ProjectSerializer(this.Prjct);
                if (this.PrjctSerial == null)
                {
                    throw new NullReferenceException
                        ("Null Project Serializer Object Reference.");
                }
            } // end of try
            catch (NullReferenceException nullReferenceExc)
            {
                strHoldMessage = String.Format
                    (" *** Null Reference Exception : {0}",
                    nullReferenceExc.Message);
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // Rethrowing with "throw nullReferenceExc" resets the stack trace to this line;
                // callers see this method as the origin.
                throw nullReferenceExc;
            } // end of catch NullReferenceException
            finally
            {
                strHoldMessage = "E N D  ClearTemplateData().";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
            } // end of finally
            return;
        } // end of method ClearTemplateData ()
        /// <summary>
        /// Load the template serialization instance with the
        /// passed in template.
        /// </summary>
        /// <param name="templateFilename">
        /// A complete directory path and full file name of a
        /// Xml template defining a project.
        /// </param>
        public void LoadFromTemplate(string templateFilename)
        {
            string strHoldMessage = null;
            const string C_SZ_MODULE = "ProjectTemplateData";
            const string C_SZ_METHOD = "LoadFromTemplate()";
            try
            {
                strHoldMessage = "S T A R T  LoadFromTemplate().";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                strHoldMessage = "Check Input.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // Prjct has a public setter, so it can be null here even though the constructor
                // always assigns it.
                if (this.Prjct == null)
                {
                    throw new ArgumentNullException("Null Project.");
                }
                if (templateFilename == null)
                {
                    throw new ArgumentNullException
                        ("Null Template Filename.");
                }
                // An empty name is rejected separately from a null one so the trace tells the two
                // cases apart.
                if (templateFilename.Length < 1)
                {
                    throw new ArgumentException
                        ("Invalid Template Filename.");
                }
                // Existence is checked only at this moment; the file can still vanish before
                // AddPages opens it.
                if (! System.IO.File.Exists(templateFilename))
                {
                    throw new ArgumentException
                        ("Invalid Template Filename.");
                }
                strHoldMessage = "Assign Template Name Member.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // The name is stored before AddPages runs, so if AddPages throws, TemplateFilename
                // still names the file that failed to load.
                this.TemplateFilename = templateFilename;
                strHoldMessage = "Invoke AddPages Method of Project "
                    + "Object To Populate Object.";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // Any exception from AddPages other than the argument types caught below passes
                // through unlogged except for the end trace in finally.
                this.Prjct.AddPages(templateFilename);
            } // end of try
            catch (ArgumentNullException argNullExc)
            {
                strHoldMessage = String.Format
                    (" *** Argument Null Exception : {0}",
                    argNullExc.Message);
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                throw argNullExc;
            } // end of catch ArgumentNullException
            catch (ArgumentException argExc)
            {
                strHoldMessage = String.Format
                    (" *** Argument Exception : {0}",
                    argExc.Message);
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
                // Rethrowing the caught object resets its stack trace, as in ClearTemplateData.
                throw argExc;
            } // end of catch ArgumentException
            finally
            {
                strHoldMessage = "E N D  LoadFromTemplate().";
                ProjectsDataTrace.TraceMsg(C_SZ_MODULE,
                    C_SZ_METHOD, strHoldMessage);
            } // end of finally
            return;
        } // end of method LoadFromTemplate (string templateFilename)
            
        #endregion

        #region Constructors, Destructor, Finalizer, and Members

        // Declare private member variables.
        private string _templateFilename;
        private Project _prjct;
        private ProjectSerializer _prjctSerial;

        #endregion

        #region Abstract, Virtual, Override Methods

        /// <summary>
        /// Create a string representation of the current object.
        /// </summary>
        /// <returns>
        /// A string containing Xml representation of the template.
        /// </returns>
        public abstract string CreateInputXmlDoc();
            
        #endregion

    } // end of class ProjectTemplateData

} // end of namespace IXVEVO.CUE.Gallery.Projects
