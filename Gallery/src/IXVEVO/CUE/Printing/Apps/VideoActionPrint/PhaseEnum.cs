/*
 * Orders the video action print phases from 0 to 4; EmptyPhase, being 0, is also the default value
 * of an unset field.
 */
namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// video action print phase
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum PhaseEnum
    {
        EmptyPhase = 0,
        DetermineFramesPhase = 1,
        ExtractingFramesPhase = 2,
        LoadingTemplatesPhase = 3,
        PopulatingTemplatesPhase = 4
    }
}
