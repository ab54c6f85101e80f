using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace IXVEVO.CUE.Printing.Subsystem
{
	/// <summary>
	/// The print services as a component: turn a print job's input XML into page layouts
	/// (through its layout plug-in), then print or preview them (through a print execution plug-in).
	/// </summary>
	public interface IPrintServices
	{
		bool ValidateDocument(string inputXmlDoc, PrintDocument printDoc);

		int PrepareImagesDocument(string inputXmlDoc);
		int PrepareImagesDocument(string inputXmlDoc, string docName);
		int PrepareImagesDocument(string inputXmlDoc, PrintDocument printDoc);

		void PrintImagesDocument(string printExePlugInName);
		void PrintImagesDocument(string printExePlugInName, bool showProgress);
		void PreviewImagesDocument(string printExePlugInName);
		void ActivePreviewImagesDocument(string printExePlugInName);
	}
}
