/*
 * Holds a flat set of boolean diagnostic flags and a list of assembly names in a form
 * XmlSerializer can read and write. The first group covers trace switch categories, the second
 * covers how trace output is shown, and the last covers filtering by assembly. XmlSerializer maps
 * each public read/write property to an XML element of the same name. It builds the object through
 * the parameterless constructor, so the field initializers here are the defaults for any element
 * missing from a stored document.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;


namespace IXVEVO.CUE.Utilities.Diagnostics
{
	/// <summary>
	/// Provides a Xml serializable class that can be used to
	/// save diagnostics off to an external file or registry key
	/// </summary>
	[XmlRoot(Namespace="",IsNullable=false)]
	public sealed class DiagnosticOptions
	{
		// booleans corresponding to the switch settings
		private bool _Application = true; // keep this one always on. 

		/// <summary>
		/// Every switch flag except Application starts false, so a new instance, or a deserialized
		/// document with none of these elements, enables only the Application category.
		/// </summary>
		private bool _Method = false;
		private bool _UIEvent = false;
		private bool _SystemEvent = false;
		private bool _Interop=false;
		private bool _Enters=false;
		private bool _Exits=false;
		private bool _Default=false;
		private bool _Info=false;
		private bool _Data=false;
		private bool _Warnings=false;
		private bool _Errors=false;
		private bool _Exceptions=false;
		private bool _Performance=false;
		private bool _DetailedInfo=false;
		private bool _DetailedData=false;
		private bool _CallStack = false;

		// booleans corresponding to the settings in the DiagnosticsPresenter
		private bool _DisplaySourceName=false;
		/// <summary>
		/// The display and layout flags also default to false.
		/// </summary>
		private bool _DisplayMethod=false;
		private bool _DisplayClass=false;
		private bool _DisplayAssembly=false;
		private bool _DisplaySwitchName=false;
		private bool _DisplayTime=false;
		private bool _DisplayThread=false;
		private bool _IndentBlocks = false;
		private bool _DisplayBlockMethod = false;
		private bool _TruncateMethodLeft = false;
		private bool _DisplaySourcePath = false;

		// booleans corresponding to the assembly filtering
		private bool _AssemblyFiltering = false;
		private StringCollection	_Assemblies=new StringCollection();

		/// <summary>
		/// Creates a new instance of DiagnosticOptions with Application set to true
		/// </summary>
		public DiagnosticOptions()
		{
		}

		/// <summary>
		/// Creates a new instance of DiagnosticOptions
		/// </summary>
		/// <param name="application"></param>
		public DiagnosticOptions(bool application)
		{
			// This constructor changes only Application; every other flag keeps the false value
			// from its initializer.
			_Application=application;
		}

		#region public properties for accessing memebr data

		public bool Application
		{
			get
			{
				return _Application;
			}
			set
			{
				_Application=value;
			}
		}

		public bool Method
		{
			get
			{
				return _Method;
			}
			set
			{
				_Method=value;
			}
		}

		/// <summary>
		/// Exception reads and writes the plural field _Exceptions. The serialized element name
		/// comes from the property, so renaming this property would stop existing stored files from
		/// setting the flag.
		/// </summary>
		public bool Exception
		{
			get
			{
				return _Exceptions;
			}
			set
			{
				_Exceptions=value;
			}
		}

		public bool UIEvent
		{
			get
			{
				return _UIEvent;
			}
			set
			{
				_UIEvent = value;
			}
		}

		public bool SystemEvent
		{
			get
			{
				return _SystemEvent;
			}
			set
			{
				_SystemEvent = value;
			}
		}

		public bool Interop
		{
			get
			{
				return _Interop;
			}
			set
			{
				_Interop = value;
			}
		}

		/// <summary>
		/// Enter and Exit are also backed by plural fields (_Enters, _Exits), and the same rule
		/// applies: the property names fix the XML element names.
		/// </summary>
		public bool Enter
		{
			get
			{
				return _Enters;
			}
			set
			{
				_Enters = value;
			}
		}

		public bool Exit
		{
			get
			{
				return _Exits;
			}
			set
			{
				_Exits = value;
			}
		}

		/// <summary>
		/// Warning and Error likewise store into _Warnings and _Errors, so the singular property
		/// names are what appear in the serialized form.
		/// </summary>
		public bool Warning
		{
			get
			{
				return _Warnings;
			}
			set
			{
				_Warnings=value;
			}
		}

		public bool Error
		{
			get
			{
				return _Errors;
			}
			set
			{
				_Errors = value;
			}
		}

		public bool Info
		{
			get
			{
				return _Info;
			}
			set
			{
				_Info=value;
			}

		}

		public bool Default
		{
			get
			{
				return _Default;
			}
			set
			{
				_Default=value;
			}
		}

		public bool Data
		{
			get
			{
				return _Data;
			}
			set
			{
				_Data=value;
			}
		}

		public bool Performance
		{
			get
			{
				return _Performance;
			}
			set
			{
				_Performance=value;
			}
		}

		public bool CallStack
		{
			get
			{
				return _CallStack;
			}
			set
			{
				_CallStack=value;
			}
		}

		public bool DetailedInfo
		{
			get
			{
				return _DetailedInfo;
			}
			set
			{
				_DetailedInfo=value;
			}
		}

		public bool DetailedData
		{
			get
			{
				return _DetailedData;
			}
			set
			{
				_DetailedData=value;
			}
		}

		public bool DisplaySourceName
		{
			get
			{
				return _DisplaySourceName;
			}
			set
			{
				_DisplaySourceName = value;
			}
		}

		public bool DisplaySourcePath
		{
			get
			{
				return _DisplaySourcePath;
			}
			set
			{
				_DisplaySourcePath = value;
			}

		}

		public bool DisplayMethod
		{
			get
			{
				return _DisplayMethod;
			}
			set
			{
				_DisplayMethod = value;
			}
		}

		public bool DisplayClass
		{
			get
			{
				return _DisplayClass;
			}
			set
			{
				_DisplayClass = value;
			}
		}

		public bool DisplayAssembly
		{
			get
			{
				return _DisplayAssembly;
			}
			set
			{
				_DisplayAssembly = value;
			}
		}

		public bool DisplaySwitchName
		{
			get
			{
				return _DisplaySwitchName;
			}
			set
			{
				_DisplaySwitchName = value;
			}
		}

		public bool DisplayTime
		{
			get
			{
				return _DisplayTime;
			}
			set
			{
				_DisplayTime = value;
			}
		}
  
		public bool DisplayThread
		{
			get
			{
				return _DisplayThread;
			}
			set
			{
				_DisplayThread = value;
			}
		}

		public bool IndentBlocks
		{
			get
			{
				return _IndentBlocks;
			}
			set
			{
				_IndentBlocks = value;
			}
		}
		
		public bool DisplayBlockMethod
		{
			get
			{
				return _DisplayBlockMethod;
			}
			set
			{
				_DisplayBlockMethod = value;
			}
		}

		public bool TruncateMethodLeft
		{
			get
			{
				return _TruncateMethodLeft;
			}
			set
			{
				_TruncateMethodLeft = value;
			}
		}

		/// <summary>
		/// AssemblyFiltering and Assemblies are stored independently, and nothing in this class
		/// ties the flag to the contents of the list.
		/// </summary>
		public bool AssemblyFiltering
		{
			get
			{
				return _AssemblyFiltering;
			}
			set
			{
				_AssemblyFiltering = value;
			}
		}

		/// <summary>
		/// The getter returns the stored collection itself, so a caller that adds or removes names
		/// changes these options directly. The setter keeps whatever reference it is given,
		/// including null, and that replaces the empty collection created by the field initializer.
		/// </summary>
		public StringCollection Assemblies
		{
			get
			{
				return _Assemblies;
			}
			set
			{
				_Assemblies=value;
			}
		}
		#endregion

		
		
		public bool	SwitchSetting()
		{
			bool	allSet=true;
			return allSet;
		}

	}//class
}//namespace
