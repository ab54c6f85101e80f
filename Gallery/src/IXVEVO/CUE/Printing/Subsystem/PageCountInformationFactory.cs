/*
 * Builds the page-count source for a printer, passing an empty context ID and picking the Kleo or
 * default subclass according to a local flag.
 */
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	[ClassInterface(ClassInterfaceType.None), ComVisible(false)]
	public class PageCountInformationFactory
	{
		/// <summary>
		/// The private constructor leaves CreateInstance as the only way to use this class.
		/// </summary>
		private PageCountInformationFactory()
		{
		}

		public static PageCountInformation CreateInstance(string printerName)
		{
			string cueContextID = string.Empty;
			PageCountInformation pcInfo = null;

			bool isKleoSpecified = false;

			if (isKleoSpecified)
				pcInfo = new KleoPageCountInformation(printerName, cueContextID);
			else
				pcInfo = new DefaultPageCountInformation(printerName, cueContextID);

			return pcInfo;
		}
	}
}
