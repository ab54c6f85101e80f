/*
 * Defines the handler signature for annotation selection events: a sender and selection event
 * data.
 */
namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    public delegate void AnnotationSelectionEventHandler(object sender, AnnotationSelectionEventArgs e);
}
