/*
 * Signature for handlers of bitmap operation progress events.
 */
using System;

namespace IXVEVO.CUE.ImageLibrary.Drawing
{
	public delegate void BitmapOperationProgressDelegate(Object sender, BitmapOperationProgressArgs e);
} // end IXVEVO.CUE.ImageLibrary.Drawing
