using Microsoft.Win32;
using IXVEVO.CUE.Utilities;
using IXVEVO.CUE.Utilities.InteropServices;

namespace IXVEVO.CUE.Utilities.PrintAppLaunchUtils
{
}
