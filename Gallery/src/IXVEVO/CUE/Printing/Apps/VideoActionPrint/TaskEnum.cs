namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// video action print task
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum TaskEnum
    {
        /// <summary>
        /// Only one real task exists; Video_n_of_n reports progress across several videos.
        /// </summary>
        EmptyTask = 0,
        Video_n_of_n = 1
    }
}
