/*
 * Hands a list of image paths to an external program found in the program directory. BuildXml
 * writes the paths into a new temporary XML file. Send and SendEmail each start the program with
 * that file's path and a different mode switch. SendToInstalled lets callers check beforehand that
 * the executable exists. Each public method makes its own ContextManager to resolve the directory
 * and disposes it before the file check or process start.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Collections.Specialized;
using IXVEVO.CUE.Utilities.InteropServices.ContextManager;

namespace IXVEVO.CUE.SendTo
{
	public class SendTo
	{
        const string HPQUDC08 = "hpqudc08.exe";

        public SendTo()
        {
        }

        /// <summary>
        /// Returns the text after the last dot, so "photo.v2.jpg" gives "jpg"; a name with no dot,
        /// or ending in a dot, gives "".
        /// </summary>
        private string GetFileExtension(string FileName)
        {
            string extension = "";

            int pos = FileName.LastIndexOf('.');

            if(pos != -1)
                extension = FileName.Substring(pos + 1);

            return extension;
        }

        public bool SendToInstalled()
        {
            ContextManager cm = new ContextManager();

            if (cm != null)
            {
                // The executable path is the expanded ProgramDir macro, a backslash, then the file
                // name.
                string hpqudc08 = cm.ExpandString(MacroStrings.ProgramDir) + "\\" + HPQUDC08;
                cm.Dispose();
                return File.Exists(hpqudc08);
            }
            else
                return false;
        }

        /// <summary>
        /// Path.GetTempFileName creates an empty file, which the writer then fills as UTF-16
        /// indented XML; the caller gets its path.
        /// </summary>
        private string BuildXml(StringCollection trayList)
        {
            string xml = Path.GetTempFileName();

            XmlTextWriter writer = new XmlTextWriter(xml, System.Text.Encoding.Unicode);

            writer.Formatting = Formatting.Indented;

            writer.WriteStartElement("printlist");

            writer.WriteStartElement("paramerers");

            writer.WriteStartElement("files");

            int cnt = trayList.Count;

            // Sequence is 1-based, so the first path gets "1". An empty list still yields a files
            // element with no children.
            for (int i = 0; i < cnt; i++)
            {
                string image = trayList[i];

                writer.WriteStartElement("file");
                writer.WriteAttributeString("sequence", (i + 1).ToString());
                writer.WriteAttributeString("type", GetFileExtension(image));
                writer.WriteString(image);
                writer.WriteEndElement();
            }

            // These three calls close files, then paramerers, then printlist, in reverse order of
            // opening.
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.Flush();

            // Close releases the file before its path is passed to another process.
            writer.Close();

            return xml;
        }

        public void Send(StringCollection trayList)
        {
            string xml = BuildXml(trayList);

            ContextManager cm = new ContextManager();

            if (cm != null)
            {
                string hpqudc08 = cm.ExpandString(MacroStrings.ProgramDir) + "\\" + HPQUDC08;
                // Quoting the path keeps a temp path with spaces as one argument.
                string args = " -programs -xml \"" + xml + "\"";
                cm.Dispose();
                // Process.Start returns without waiting for the program to finish.
                Process.Start(hpqudc08, args);
            }
        }

        public void SendEmail(StringCollection trayList)
        {
            string xml = BuildXml(trayList);

            ContextManager cm = new ContextManager();

            if (cm != null)
            {
                string hpqudc08 = cm.ExpandString(MacroStrings.ProgramDir) + "\\" + HPQUDC08;
                // Same launch as Send; only the mode switch differs.
                string args = " -EMAIL -xml \"" + xml + "\"";
                cm.Dispose();
                Process.Start(hpqudc08, args);
            }
        }
    }
}
