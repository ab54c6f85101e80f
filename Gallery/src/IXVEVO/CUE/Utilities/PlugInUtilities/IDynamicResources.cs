using System;					// For: System namespace
using System.Collections;		// For: Hashtable, IDictionary types
using System.Globalization;		// For: CultureInfo type
using System.Resources;			// For: ResourceManager type
using System.Windows.Forms;		// For: Control type
using IXVEVO.CUE.Utilities;

namespace IXVEVO.CUE.Utilities.PlugInUtilities
{
	/// <summary>
	/// 
	/// Defines the interface to expose strings to a plug in. All plug -ins
	/// that need to show strings to the user will use the strings exposed
	/// by the host through this interface
	/// </summary>
	public interface IDynamicResources
	{
		/// <summary>
		/// Gets the object for the specified name
		/// </summary>
		/// <param name="name">Name of the resource to return</param>
		/// <returns>Returns the object for the specified name</returns>
		 object GetObject(string name);

		/// <summary>
		/// Gets the object for the specified name and culture
		/// </summary>
		/// <param name="name">Name of the resource to return</param>
		/// <param name="culture">Culture for which the string is required</param>
		/// <returns>Returns the object for the specified name</returns>
		 object GetObject(string name, CultureInfo culture);

		/// <summary>
		/// Gets the string for the specified name
		/// </summary>
		/// <param name="name">Name of the string to return</param>
		/// <returns>Returns the string for the specified name</returns>
		 string GetString(string name);

		/// <summary>
		/// Gets the string for the specified name and culture
		/// </summary>
		/// <param name="name">Name of the string to return</param>
		/// <param name="culture">Culture for which the string is required</param>
		/// <returns>Returns the string for the specified name</returns>
		 string GetString(string name, CultureInfo culture);
	}
}
