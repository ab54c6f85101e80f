using System.Windows.Forms;
using System.Resources;

// IXVEVO libraries
using IXVEVO.CUE.Gallery.Asset;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.Printer;
using IXVEVO.CUE.Printing.InterpreterCoverPage;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Utility;

namespace IXVEVO.CUE.Printing.ActivePreview
{
}
