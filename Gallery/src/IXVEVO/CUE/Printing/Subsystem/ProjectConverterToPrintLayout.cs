namespace IXVEVO.CUE.Printing.Subsystem
{
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using IXVEVO.CUE.Gallery.Projects;

    public partial class ProjectConverter
    {
        /// <summary>
        /// Converts every physical page of the project (its pages, then the pages of each of its
        /// layouts) into a print layout page, sized for the paper and orientation of the print
        /// document. Relative image paths are taken from basepath.
        /// </summary>
        /// <param name="project">The project to print</param>
        /// <param name="printDocument">The print document that supplies the paper size and orientation</param>
        /// <param name="basepath">The folder the project's relative image paths start from</param>
        /// <returns>The print layout of all pages</returns>
        public IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout ToPrintLayout(Project project, PrintDocument printDocument, string basepath)
        {
            _InvariantCulture = CultureInfo.InvariantCulture;
            _PathName = basepath;
            PaperSize paperSize = printDocument.DefaultPageSettings.PaperSize;
            _PaperSize = new Size(paperSize.Width, paperSize.Height);
            _IsLandscape = printDocument.DefaultPageSettings.Landscape;
            _PrintLayout = new IXVEVO.CUE.Printing.PageLayoutModel.PrintLayout();

            PhysicalPages pages = project.PhysicalPageCollection;
            for (int i = 0; i < pages.Count; i++)
            {
                _PrintLayout.AddPage(ConvertPhysicalPage(pages[i]));
            }
            for (int layout = 0; layout < project.Layouts_Collection.Count; layout++)
            {
                PhysicalPages layoutPages = project.GetPageCollectionAt(layout);
                for (int i = 0; i < layoutPages.Count; i++)
                {
                    _PrintLayout.AddPage(ConvertPhysicalPage(layoutPages[i]));
                }
            }
            return _PrintLayout;
        }
    }
}
