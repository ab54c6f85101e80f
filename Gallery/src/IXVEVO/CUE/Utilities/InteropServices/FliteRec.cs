/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace IXVEVO.CUE.Utilities.InteropServices
{
    public class FliteRec 
    {
        public FliteRec()
        {
        }
    }
}
