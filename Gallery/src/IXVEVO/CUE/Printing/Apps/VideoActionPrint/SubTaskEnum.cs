namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
    /// <summary>
    /// video action print sub task
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SubTaskEnum
    {
        /// <summary>
        /// Frame_n_of_n and Object_n_of_n are progress texts that show a count; PleaseWait shows no
        /// count.
        /// </summary>
        EmptySubTask = 0,
        Frame_n_of_n = 1,
        Object_n_of_n = 2,
        PleaseWait = 3
    }
}
