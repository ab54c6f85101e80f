// Stand-in for the context-manager COM server (coclass BRILEREXCtxMgrClass of Interop.CtxMgrImp): it expands the
// $Name$ path macros to folders of this machine, read from Data/ContextManager.xml beside the program.
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace Interop.CtxMgrImp
{
	public class BRILEREXCtxMgrClass
	{
		public const string SettingsFileName = "ContextManager.xml";

		private readonly string _ManufacturerName;
		private readonly Hashtable _Macros = new Hashtable(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Reads the macro settings. A missing or broken settings file makes creation fail, as an
		/// unregistered server would.
		/// </summary>
		public BRILEREXCtxMgrClass()
		{
			string programDir = ProgramDir;
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Path.Combine(programDir, "Data"), SettingsFileName));
			XmlElement root = doc.DocumentElement;
			_ManufacturerName = root.GetAttribute("manufacturerName");
			foreach (XmlElement macro in root.SelectNodes("macro"))
			{
				string value;
				if (macro.HasAttribute("value"))
				{
					value = macro.GetAttribute("value");
				}
				else
				{
					string under = macro.GetAttribute("under");
					string baseDir;
					if (under == "program")
					{
						baseDir = programDir;
					}
					else if (under == "userLocalData")
					{
						baseDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					}
					else
					{
						throw new XmlException(string.Format("{0}: macro {1} has unknown base '{2}'", SettingsFileName, macro.GetAttribute("name"), under));
					}
					string folder = macro.GetAttribute("folder").Replace('/', Path.DirectorySeparatorChar);
					value = folder.Length == 0 ? baseDir : Path.Combine(baseDir, folder);
					// folders under the user's data folder are made as the product's installer would
					if (under == "userLocalData")
					{
						Directory.CreateDirectory(value);
					}
				}
				_Macros[macro.GetAttribute("name")] = value;
			}
		}

		/// <summary>
		/// The folder of the running program, without a trailing separator.
		/// </summary>
		internal static string ProgramDir
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar); }
		}

		public string ManufacturerName
		{
			get { return _ManufacturerName; }
		}

		/// <summary>
		/// Replaces each $Name$ in the text with its setting. A name with no setting stays as it is.
		/// Every context shares the one machine map.
		/// </summary>
		public string ExpandString(string contextId, string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			StringBuilder result = new StringBuilder();
			int pos = 0;
			while (pos < text.Length)
			{
				int start = text.IndexOf('$', pos);
				int end = start < 0 ? -1 : text.IndexOf('$', start + 1);
				if (end < 0)
				{
					result.Append(text, pos, text.Length - pos);
					break;
				}
				string name = text.Substring(start + 1, end - start - 1);
				string value = (string)_Macros[name];
				if (value == null)
				{
					// not a macro: keep the first '$' and look again from the second one
					result.Append(text, pos, end - pos);
					pos = end;
				}
				else
				{
					result.Append(text, pos, start - pos).Append(value);
					pos = end + 1;
				}
			}
			return result.ToString();
		}
	}
}
