using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.Win32;

using IXVEVO.CUE.Printing;

namespace IXVEVO.CUE.Gallery.PrintTab
{
    /// <summary>
    /// Asset types that can be handled by the 
    /// print framework
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum AssetType
    {
        Images = 1,
        Videos = 2
    }

    /// <summary>
    /// Print framework handles only two kind of apps 'Image' and 'Document'. 
    /// The application that plugs-into print framework should specify which category it belongs 
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum Category
    {
        /// <summary>
        /// Powers of two, so a plug-in can combine both categories under [Flags].
        /// </summary>
        ImageApp = 1,
        DocumentApp = 2
    }

    /// <summary>
    /// COM interface through which a caller can show the print framework.
    /// </summary>
    [ComVisible(true)]
    public interface ICOMPrintFramework
    {
        /// <summary>
        /// The print framework will display a Modal instance of 
        /// Print Tab containing the files for printing.
        /// </summary>
        /// <param name="fileNames">Array containing the names of the file to be printed</param>
        /// <param name="category">Image/Document category of the print apps to show</param>
        /// <returns>the result of the print job</returns>
        int ShowPrintFramework(string[] fileNames, Category category);
    }

    /// <summary>
    /// Specifies whether apps are hard coded or dynamic(plugged-in via print framework)
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum PlugInType
    {
        HardCoded,
        Dynamic
    }
}
