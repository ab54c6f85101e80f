/*
 * Records print-activity usage counters without making the caller wait. Each public static method
 * traces entry, queues a matching private Update worker with its argument through
 * ThreadPool.QueueUserWorkItem, and traces exit, so it does not wait for any counter to change.
 * The image, media, package and video-layout workers cast the boxed state back, choose a counter
 * index and name from its enum values, and pass them with an increment to UpdateCounter on a
 * FliteRecorder they create. The class has no fields and a private constructor, so calls share no
 * state and queued updates run in no fixed order. Every method catches its own exceptions and
 * traces them rather than rethrowing.
 */
using System;
using System.Threading;

using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Apps;
using IXVEVO.CUE.Printing.Apps.PhotoPrint;
using IXVEVO.CUE.Utilities.WorldPhoto;
using IXVEVO.CUE.Utilities.InteropServices.FliteRecorder;
using Tracing = IXVEVO.CUE.Gallery.PrintTab.Tracing;


namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
    /// <summary>
    /// PrintComponentCounter
    /// </summary>
    public class PrintComponentCounter
    {
        /// <summary>
        /// PrintComponentCounter
        /// </summary>
        private PrintComponentCounter()
        {
            // empty
        } // PrintComponentCounter(void)

        /// <summary>
        /// ComponentLaunched
        /// </summary>
		/// <param name="componentID"></param>
        public static void ComponentLaunched(PrintComponentID componentID)
        {
            // One buffer serves the entry, info, error and exit traces; each step overwrites it
            // just before its TraceMsg call, so nothing carries over between messages.
            string traceMessage = string.Empty;

            // The try covers tracing and queuing alike, so a failure in either is traced as an
            // Error instead of reaching the caller, and the launch is then simply not counted.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static ComponentLaunched");

                // Entry, info, error and exit traces all use the same class and method labels, so
                // the lines written by one call can be matched up in the trace output.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static ComponentLaunched",
                    traceMessage);

                //------------------------------------
                // Trace -- Print Component ID
                //------------------------------------
                traceMessage = string.Format("PRINT COMPONENT ID: {0}", componentID.ToString());

                // componentID is a value type, so ToString cannot fail on null here; an enum value
                // with no named member prints as its number.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    "Static PrintComponentCounter",
                    "Static ComponentLaunched",
                    traceMessage);

                //------------------------------------
                // Launch Update on different threads
                // so not to block execution
                //------------------------------------
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateComponentLaunched), componentID);
            }
            catch (Exception e)
            {
                // Queuing is the last step of the try, so reaching this catch means no
                // UpdateComponentLaunched work item was queued for this call; only e.Message is
                // kept, not the stack.
                traceMessage = string.Format(" *** Exception : Component Launched Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static ComponentLaunched",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static ComponentLaunched");

                // The exit trace runs on every path, after either queuing or the error trace; it
                // marks the end of this call, not of the counter update, which may still be
                // pending on a pool thread.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static ComponentLaunched",
                    traceMessage);
            } // end of -- finally

            // The caller gets no result, so neither a queuing failure nor a later failure inside
            // the worker is visible to it except through the trace.
            return;
        } // ComponentLaunched(PrintComponentID componentID)

        /// <summary>
        /// ImagesPrinted
        /// </summary>
		/// <param name="imagesPrintedData"></param>
        public static void ImagesPrinted(ImagesPrintedData imagesPrintedData)
        {
            // Same trace-buffer pattern as ComponentLaunched; here the argument is a reference, so
            // the info trace below is also where a null argument first fails.
            string traceMessage = string.Empty;

            // If imagesPrintedData is null, reading ComponentID below throws inside this try, the
            // error is traced and no worker is queued.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static ImagesPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static ImagesPrinted",
                    traceMessage);

                //------------------------------------
                // Trace -- Print Component ID
                //------------------------------------
                traceMessage = string.Format("PRINT COMPONENT ID: {0}", imagesPrintedData.ComponentID.ToString());

                // The same ImagesPrintedData object, not a copy, is handed to the worker; its
                // constructor keeps the caller's array reference, so changing that array's entries
                // before the worker runs changes what gets counted.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    "Static PrintComponentCounter",
                    "Static ImagesPrinted",
                    traceMessage);

                //----------------------------------------------
                // Launch Update on different threads
                // so not to block execution
                //----------------------------------------------
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateImagesPrinted), imagesPrintedData);
            }
            catch (Exception e)
            {
                // Reached through tracing or queuing failures, or through a null argument at the
                // ComponentID read; in each case no UpdateImagesPrinted work item exists for this
                // call.
                traceMessage = string.Format(" *** Exception : Images Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static ImagesPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static ImagesPrinted");

                // Runs on success and failure alike, so every entry trace written above is paired
                // with an exit trace.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static ImagesPrinted",
                    traceMessage);
            } // end of -- finally

            // Failures inside UpdateImagesPrinted happen later on the pool thread and are traced
            // there, not by this method.
            return;
        } // ImagesPrinted(ImagesPrintedData imagesPrintedData)

        /// <summary>
        /// MediaPrinted
        /// </summary>
		/// <param name="mediaPrintData"></param>
        public static void MediaPrinted(MediaPrintedData mediaPrintData)
        {
            // Same shape as ImagesPrinted; the MediaPrintedData object is passed through unchanged
            // for UpdateMediaPrinted to check.
            string traceMessage = string.Empty;

            // Only tracing and queuing happen here; the copies-times-pages check waits for the
            // worker, so a zero or negative count still returns normally from this call.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static MediaPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static MediaPrinted",
                    traceMessage);

                //------------------------------------
                // Trace -- Print Component ID
                //------------------------------------
                traceMessage = string.Format("PRINT COMPONENT ID: {0}", mediaPrintData.ComponentID.ToString());

                // A null mediaPrintData throws on this ComponentID read and is caught below before
                // anything is queued.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    "Static PrintComponentCounter",
                    "Static MediaPrinted",
                    traceMessage);

                //------------------------------------
                // Launch Update on different threads
                // so not to block execution
                //------------------------------------
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateMediaPrinted), mediaPrintData);
            }
            catch (Exception e)
            {
                // A caught failure here means the media update was never queued; a later
                // validation error from the worker is traced separately under UpdateMediaPrinted.
                traceMessage = string.Format(" *** Exception : Media Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static MediaPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static MediaPrinted");

                // The exit trace is written even when the catch above ran.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static MediaPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // MediaPrinted(MediaPrintedData mediaPrintData)

        /// <summary>
        /// PhotoPackagesPrinted
        /// </summary>
		/// <param name="photoPackagesPrintedData"></param>
        public static void PhotoPackagesPrinted(PhotoPackagesPrintedData photoPackagesPrintedData)
        {
            // Unlike the image and media entry points, this one traces no component ID and reads
            // no member of its argument before queuing.
            string traceMessage = string.Empty;

            // Because nothing dereferences photoPackagesPrintedData here, a null argument is
            // queued as is; the worker then fails on its PackageRegion read and traces the error
            // under its own labels.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static PhotoPackagesPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static PhotoPackagesPrinted",
                    traceMessage);

                //------------------------------------
                // Launch Update on different threads
                // so not to block execution
                //------------------------------------
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdatePhotoPackagesPrinted), photoPackagesPrintedData);
            }
            catch (Exception e)
            {
                // Reached only if tracing or the queue call throws; the package is then not
                // counted.
                traceMessage = string.Format(" *** Exception : Photo Package Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static PhotoPackagesPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static PhotoPackagesPrinted");

                // Paired with the entry trace on every path through the try.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static PhotoPackagesPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // PhotoPackagesPrinted(PhotoPackagesPrintedData photoPackagesPrintedData)

        /// <summary>
        /// VideoFrameLayoutsPrinted
        /// </summary>
		/// <param name="videoFrameLayoutsPrintedData"></param>
        public static void VideoFrameLayoutsPrinted(VideoFrameLayoutsPrintedData videoFrameLayoutsPrintedData)
        {
            // Mirrors PhotoPackagesPrinted: one counter per printed layout, and the argument is
            // not inspected before queuing.
            string traceMessage = string.Empty;

            // A null argument passes through this try without error and fails later in
            // UpdateVideoFrameLayoutsPrinted when FramesLayout is read.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static VideoFrameLayoutsPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static VideoFrameLayoutsPrinted",
                    traceMessage);

                //------------------------------------
                // Launch Update on different threads
                // so not to block execution
                //------------------------------------
                ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateVideoFrameLayoutsPrinted), videoFrameLayoutsPrintedData);
            }
            catch (Exception e)
            {
                // Reached only if tracing or the queue call throws, in which case no layout update
                // runs for this call.
                traceMessage = string.Format(" *** Exception : Video Frame Layout Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static VideoFrameLayoutsPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static VideoFrameLayoutsPrinted");

                // Written on every path, so the trace always shows this call ending.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static VideoFrameLayoutsPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // VideoFrameLayoutsPrinted(VideoFrameLayoutsPrintedData videoFrameLayoutsPrintedData)

        //====================================================================================================================================================================================
        // PRIVATE AYSNCH THREAD UPDATE METHODS -- FOR PRINT COMPONENT COUNTERS  
        //====================================================================================================================================================================================

        /// <summary>
        /// UpdateComponentLaunched
        /// </summary>
        /// <param name="objectComponentID"></param>
        private static void UpdateComponentLaunched(Object objectComponentID)
        {
            // Runs on a pool thread with the PrintComponentID that ComponentLaunched boxed into
            // the work item's state object.
            string traceMessage = string.Empty;

            // The catch below keeps exceptions raised on this pool thread from escaping the work
            // item.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static UpdateComponentLaunched");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static UpdateComponentLaunched",
                    traceMessage);

                //---------------------
                // Local Variables
                //---------------------
                PrintComponentID componentID = (PrintComponentID)objectComponentID;


                //------------------------------------
                // Trace -- Component ID
                //------------------------------------
                traceMessage = string.Format("PRINT COMPONENT ID: {0}", componentID.ToString());

                // Traced again on the pool thread, giving the worker's own record of which
                // component it handles.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    "Static PrintComponentCounter",
                    "Static UpdateComponentLaunched",
                    traceMessage);

                //---------------------
                // Local Variables
                //---------------------
                FliteRecorder fliteRecorder = new FliteRecorder();

                switch (componentID)
                {
                    case PrintComponentID.EDIT_PRINT:
                        throw new Exception("TBD ... EDIT (SINGLE IMAGE) PRINT LAUNCH COUNTER!");

                    case PrintComponentID.INDEX_PRINT:
                        throw new Exception("TBD ... INDEX PRINT LAUNCH COUNTER!");

                    case PrintComponentID.KIOSK_PRINT:
                        throw new Exception("TBD ... KIOSK PRINT (UNLOADER) LAUNCH COUNTER!");

                    case PrintComponentID.PANO_PRINT:
                        throw new Exception("TBD ... PANO PRINT LAUNCH COUNTER!");

                    case PrintComponentID.PHOTO_PRINT:
                        throw new Exception("TBD ... PHOTO PRINT LAUNCH COUNTER!");

                    case PrintComponentID.QUICK_PRINT:
                        throw new Exception("TBD ... QUICK PRINT LAUNCH COUNTER!");

                    case PrintComponentID.VIDEO_ACTION_PRINT:
                        throw new Exception("TBD ... VIDEO ACTION PRINT LAUNCH COUNTER!");

                    default:
                        throw new Exception("UNKNOWN COMPONENT ID");
                } // end of -- switch()
            }
            catch (Exception e)
            {
                // Exceptions from the unboxing cast or from the switch end here and are traced
                // with this worker's labels.
                traceMessage = string.Format(" *** Exception : Print Component Launched Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static UpdateComponentLaunched",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static UpdateComponentLaunched");

                // The exit trace closes the worker's own enter/exit pair, separate from the one
                // written by ComponentLaunched.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static UpdateComponentLaunched",
                    traceMessage);
            } // end of -- finally

            return;
        } // UpdateComponentLaunched(Object objectComponentID)

        /// <summary>
        /// UpdateImagesPrinted
        /// </summary>
        /// <param name="objectImagesPrintedData"></param>
        private static void UpdateImagesPrinted(Object objectImagesPrintedData)
        {
            // Locals are declared outside the try; each switch branch that reaches UpdateCounter
            // assigns the counter index, name and increment before the call.
            ImagesPrintedData imagesPrintedData = null;
            FliteRecorder fliteRecorder = null;
            int numOfImages = 0;
            int counterArrayCount = 0;
            // in4x6 is only a starting value; each loop pass reassigns it from the current array
            // entry before comparing it.
            PhotoSizeEnum imageSize = PhotoSizeEnum.in4x6;
            // Assigned from ComponentID before the switch, which satisfies the compiler's
            // definite-assignment rule for the switch below.
            PrintComponentID printComponentID;
            int counterIndex = 0;
            string counterName = string.Empty;
            // The size branches replace this with NumImages and the ordering branch sets 1 again,
            // so the starting value is always overwritten before UpdateCounter reads it.
            int counterIncrementValue = 1;
            string traceMessage = string.Empty;

            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static UpdateImagesPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static UpdateImagesPrinted",
                    traceMessage);

                //---------------------
                // Local Variables
                //---------------------
                imagesPrintedData = (ImagesPrintedData)objectImagesPrintedData;

                //------------------------------------
                // Trace -- Component ID
                //------------------------------------
                traceMessage = string.Format("PRINT COMPONENT ID: {0}", imagesPrintedData.ComponentID.ToString());

                // The cast just before throws InvalidCastException if the queued object is not an
                // ImagesPrintedData; a null object casts without error and fails here on the
                // ComponentID read.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    "Static PrintComponentCounter",
                    "Static UpdateImagesPrinted",
                    traceMessage);

                //---------------------
                // Local Variables
                //---------------------
                fliteRecorder = new FliteRecorder();
                // NumCopies of the data is not read anywhere in this worker, so the image counts
                // below are recorded exactly as the array gives them.
                printComponentID = imagesPrintedData.ComponentID;

                // Only KIOSK_PRINT, QUICK_PRINT and the ordering-process case update counters; the
                // other known components and any unknown value throw into the catch below.
                switch (printComponentID)
                {
                    // Kiosk prints record one counter per array entry, chosen by that entry's
                    // image size and incremented by its image count.
                    case PrintComponentID.KIOSK_PRINT:
                        // A null array throws NullReferenceException here; an empty array skips
                        // the loop and records nothing.
                        counterArrayCount = imagesPrintedData.ArrayCountImageSize.Length;

                        // Update Counters in ImageSize Loop ...
                        for (int imageSizeIndex = 0; imageSizeIndex < counterArrayCount; imageSizeIndex ++)
                        {
                            // Entries are read in array order and duplicate sizes are not merged,
                            // so two entries of the same size make two UpdateCounter calls on the
                            // same counter.
                            numOfImages = imagesPrintedData.ArrayCountImageSize[imageSizeIndex].NumImages;
                            imageSize = imagesPrintedData.ArrayCountImageSize[imageSizeIndex].ImageSize;

                            // Example: an entry of 4 images at in5x7 skips the first two tests and
                            // sets counterIndex 159, the 5x7 counter name and an increment of 4.
                            if (imageSize == PhotoSizeEnum.in3p5x5)
                            {
                                counterIndex = 157;
                                counterName = FliteRecorder.ObmeLia_SWCStrUKP3x5Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else if (imageSize == PhotoSizeEnum.in4x6)
                            {
                                counterIndex = 158;
                                counterName = FliteRecorder.ObmeLia_SWCStrUKP4x6Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else if (imageSize == PhotoSizeEnum.in5x7)
                            {
                                counterIndex = 159;
                                counterName = FliteRecorder.ObmeLia_SWCStrUKP5x7Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else if (imageSize == PhotoSizeEnum.in8x10)
                            {
                                counterIndex = 160;
                                counterName = FliteRecorder.ObmeLia_SWCStrUKP8x10Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else
                            {
                                // Throwing mid-loop leaves counters already updated for earlier
                                // entries in place and skips every later entry; the method then
                                // ends in the catch.
                                throw new Exception("UNKNOWN PHOTO SIZE");
                            } // end of -- if ... else if ... else
							
							// One call per entry; a NumImages of zero or less is passed through
							// unchanged as the increment.
							fliteRecorder.UpdateCounter(counterIndex, counterName, counterIncrementValue);
                        } // end of -- for()
                          
                        break;

                    // Same per-entry loop as the kiosk case, with its own set of counter indices
                    // and names.
                    case PrintComponentID.QUICK_PRINT:
                        // As above, a null array throws here and an empty one records nothing.
                        counterArrayCount = imagesPrintedData.ArrayCountImageSize.Length;

                        // Update Counters in ImageSize Loop ...
                        for (int imageSizeIndex = 0; imageSizeIndex < counterArrayCount; imageSizeIndex ++)
                        {
                            numOfImages = imagesPrintedData.ArrayCountImageSize[imageSizeIndex].NumImages;
                            imageSize = imagesPrintedData.ArrayCountImageSize[imageSizeIndex].ImageSize;

                            // Indices here are not in size order: 3.5x5 maps to 122 while 4x6 maps
                            // to 119, so the kiosk pattern of consecutive numbers does not carry
                            // over.
                            if (imageSize == PhotoSizeEnum.in3p5x5)
                            {
                                counterIndex = 122;
                                counterName = FliteRecorder.ObmeLia_SWCStrQPNumber3x5Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else if (imageSize == PhotoSizeEnum.in4x6)
                            {
                                // Example: entries {3, in4x6} then {2, in5x7} give
                                // UpdateCounter(119, the 4x6 name, 3) followed by
                                // UpdateCounter(120, the 5x7 name, 2).
                                counterIndex = 119;
                                counterName = FliteRecorder.ObmeLia_SWCStrQPNumber4x6Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else if (imageSize == PhotoSizeEnum.in5x7)
                            {
                                counterIndex = 120;
                                counterName = FliteRecorder.ObmeLia_SWCStrQPNumber5x7Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else if (imageSize == PhotoSizeEnum.in8x10)
                            {
                                counterIndex = 121;
                                counterName = FliteRecorder.ObmeLia_SWCStrQPNumber8x10Printed;
                                counterIncrementValue = numOfImages;
                            }
                            else
                            {
                                // An unrecognised size stops the loop here, after any earlier
                                // entries have already been counted.
                                throw new Exception("UNKNOWN PHOTO SIZE");
                            } // end of -- if ... else if ... else

							fliteRecorder.UpdateCounter(counterIndex, counterName, counterIncrementValue);
                        } // end of -- for()

                        break;

                    // These five components are known but have no image-size counters here; each
                    // throws with the component name in its message, which then appears in the
                    // error trace.
                    case PrintComponentID.EDIT_PRINT:
                    case PrintComponentID.INDEX_PRINT:
                    case PrintComponentID.PANO_PRINT:
                    case PrintComponentID.PHOTO_PRINT:
                    case PrintComponentID.VIDEO_ACTION_PRINT:
                        traceMessage = string.Format("UN-HANLDED COMPONENT [{0}]", printComponentID.ToString());

                        throw new Exception(traceMessage);

                    // One count per call whatever ArrayCountImageSize holds, since the array is
                    // never read in this case, so it may be empty or null here.
                    case PrintComponentID.BUY_PRINTS_FROM_HP:
                        // We want a count of how many times we went through the ordering process
                        // independant of how many images were printed
                        counterIndex = 182;
                        counterName = FliteRecorder.OrderPrintLaunches;
                        counterIncrementValue = 1; 
                        
                        // Called directly in this case because, unlike the two loops, there is a
                        // single update.
                        fliteRecorder.UpdateCounter(counterIndex, counterName, counterIncrementValue);
                        break;

                    default:
                        // An unlisted component records nothing and is reported only through the
                        // error trace.
                        throw new Exception("UNKNOWN COMPONENT ID");
                } // end of -- switch()
            }
            catch (Exception e)
            {
                // Any exception from the cast, the loops or UpdateCounter is traced with this
                // message; the work item then ends normally, and nothing retries the update.
                traceMessage = string.Format(" *** Exception : Images Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static UpdateImagesPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static UpdateImagesPrinted");

                // Written on every path, after any error trace.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static UpdateImagesPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // UpdateImagesPrinted(Object objectImagesPrintedData)

        /// <summary>
        /// UpdateMediaPrinted
        /// </summary>
        /// <param name="objectMediaPrintedData"></param>
        private static void UpdateMediaPrinted(Object objectMediaPrintedData)
        {
            // Assigned only after the page total passes validation, so an invalid total never
            // creates a FliteRecorder.
            FliteRecorder fliteRecorder;
            MediaPrintedData mediaPrintedData = null;
            PrintComponentID printComponentID;
            // The starting value of 1 is replaced by the copies-times-pages product before any
            // use.
            int numberOfPagesPrinted = 1;
            int counterIndex = 0;
            string counterName = string.Empty;
            int counterIncrementValue = 1;
            string traceMessage = string.Empty;

            // The cast, the page check, the switch and the update all sit in this try, so each
            // failure ends in the one catch below.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static UpdateMediaPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static UpdateMediaPrinted",
                    traceMessage);

                //---------------------
                // Local Variables
                //---------------------
                mediaPrintedData = (MediaPrintedData)objectMediaPrintedData;

                //------------------------------------
                // Trace -- Component ID
                //------------------------------------
                traceMessage = string.Format("PRINT COMPONENT ID: {0}", mediaPrintedData.ComponentID.ToString());

                // The cast just before fails with InvalidCastException on a wrong type; a null
                // object casts without error and fails on this ComponentID read.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Info,
                    "Static PrintComponentCounter",
                    "Static UpdateMediaPrinted",
                    traceMessage);

                //------------------------------------
                // Compute Number of Pages Printed
                //------------------------------------
                numberOfPagesPrinted = mediaPrintedData.NumCopies * mediaPrintedData.NumPages;

                // Example: NumCopies 2 and NumPages 3 give 6 pages; NumCopies 0 gives 0, which
                // fails this check and is reported with both inputs.
                if (numberOfPagesPrinted < 1)
                {
                    // The message carries the total and both factors so the trace shows which
                    // input produced the bad total.
                    traceMessage = string.Format("Total Pages Printed [{0}] is Invalid ... " +
                        "Must be greater than zero!\n Number of Copies = {1}\n Number of Pages = {2}",
                        numberOfPagesPrinted.ToString(),
                        mediaPrintedData.NumCopies.ToString(),
                        mediaPrintedData.NumPages.ToString());

                    // Thrown before the switch, so no counter moves for a zero or negative total.
                    throw new Exception(traceMessage);
                } // end if

                //---------------------
                // Local Variables
                //---------------------
                fliteRecorder = new FliteRecorder();
                printComponentID = mediaPrintedData.ComponentID;
                
                // Every named component maps to exactly one pages counter, each incremented by the
                // full page total; only the counter index and name differ between cases.
                switch (printComponentID)
                {
                    // Example: EDIT_PRINT with 6 pages leads to UpdateCounter(161, the
                    // single-image name, 6).
                    case PrintComponentID.EDIT_PRINT:
                        counterIndex = 161;
                        counterName = FliteRecorder.ObmeLia_SWCStrSingleImagePrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    case PrintComponentID.INDEX_PRINT:
                        counterIndex = 123;
                        counterName = FliteRecorder.ObmeLia_SWCStrIPNumberPageesPrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    case PrintComponentID.KIOSK_PRINT:
                        counterIndex = 156;
                        counterName = FliteRecorder.ObmeLia_SWCStrUKPPagesPrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    case PrintComponentID.PANO_PRINT:
                        counterIndex = 155;
                        counterName = FliteRecorder.ObmeLia_SWCStrPanPPagesPrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    case PrintComponentID.PHOTO_PRINT:
                        counterIndex = 124;
                        counterName = FliteRecorder.ObmeLia_SWCStrPPPagesPrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    case PrintComponentID.QUICK_PRINT:
                        counterIndex = 118;
                        counterName = FliteRecorder.ObmeLia_SWCStrQPNumberPagesPrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    case PrintComponentID.VIDEO_ACTION_PRINT:
                        counterIndex = 142;
                        counterName = FliteRecorder.ObmeLia_SWCStrVAPPagesPrinted;
                        counterIncrementValue = numberOfPagesPrinted;

                        break;

                    default:
                        // An unlisted component skips UpdateCounter entirely, because this throw
                        // leaves the try first.
                        throw new Exception("UNKNOWN COMPONENT ID");
                } // end of -- switch

                // The one update call shared by all cases; it runs only after a case has assigned
                // all three values.
                fliteRecorder.UpdateCounter(counterIndex, counterName, counterIncrementValue);
            }
            catch (Exception e)
            {
                // Page-check failures also end here, so they appear in the trace as media-counter
                // errors rather than reaching any caller.
                traceMessage = string.Format(" *** Exception : Media Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static UpdateMediaPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static UpdateMediaPrinted");

                // Exit is traced even when validation or the switch threw.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static UpdateMediaPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // UpdateMediaPrinted(Object objectMediaPrintedData)

        /// <summary>
        /// UpdatePhotoPackagesPrinted
        /// </summary>
        /// <param name="objectPhotoPackagesPrintedData"></param>
        private static void UpdatePhotoPackagesPrinted(Object objectPhotoPackagesPrintedData)
        {
            // Each photo package print adds exactly 1 to one counter; no value from the data is
            // used as an increment.
            FliteRecorder fliteRecorder;
            PhotoPackagesPrintedData photoPackagesPrintedData = null;
            TemplateRegion packageRegion;
            PhotoPackageID photoPackage;
            int counterIndex = 0;
            string counterName = string.Empty;
            int counterIncrementValue = 1;
            string traceMessage = string.Empty;

            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static UpdatePhotoPackagesPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static UpdatePhotoPackagesPrinted",
                    traceMessage);

                //---------------------
                // Local Variables
                //---------------------
                photoPackagesPrintedData = (PhotoPackagesPrintedData)objectPhotoPackagesPrintedData;
                // The recorder is created before the switch, so it exists even when the package or
                // region turns out to be unknown.
                fliteRecorder = new FliteRecorder();
                // A null argument fails on this read and is traced by the catch.
                packageRegion = photoPackagesPrintedData.PackageRegion;
                photoPackage = photoPackagesPrintedData.PhotoPackage;

                // Two-level choice, package first and then region within it: the four numbered
                // packages each have four regional counters, sixteen in all, plus one for the
                // custom package.
                switch (photoPackage)
                {
                    // Example: PACKAGE_1 printed for the US template region sets index 125 and an
                    // increment of 1.
                    case PhotoPackageID.PACKAGE_1:
                        // Regions are tested in US, Japan, Euro, AP order within each numbered
                        // package; any other region throws before UpdateCounter.
                        if (packageRegion == TemplateRegion.US)
                        {
                            counterIndex = 125;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage1Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Japan)
                        {
                            counterIndex = 126;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage2Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Euro)
                        {
                            counterIndex = 127;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage3Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.AP)
                        {
                            counterIndex = 128;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage4Printed;
                            counterIncrementValue = 1;
                        }
                        else
                        {
                            throw new Exception("UNKNOWN PACAKGE TEMPLATE REGION!");
                        } // end of -- if ... else if ... else

                        break; // end of case PACKAGE_1

                    // Same region pattern as PACKAGE_1, with indices 129 to 132.
                    case PhotoPackageID.PACKAGE_2:
                        if (packageRegion == TemplateRegion.US)
                        {
                            counterIndex = 129;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage5Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Japan)
                        {
                            counterIndex = 130;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage6Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Euro)
                        {
                            counterIndex = 131;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage7Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.AP)
                        {
                            counterIndex = 132;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage8Printed;
                            counterIncrementValue = 1;
                        }
                        else
                        {
                            throw new Exception("UNKNOWN TEMPLATE REGION!");
                        } // end of -- if ... else if ... else

                        break; // end of case PACKAGE_2

                    // Same region pattern again, with indices 133 to 136.
                    case PhotoPackageID.PACKAGE_3:
                        if (packageRegion == TemplateRegion.US)
                        {
                            counterIndex = 133;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage9Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Japan)
                        {
                            counterIndex = 134;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage10Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Euro)
                        {
                            counterIndex = 135;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage11Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.AP)
                        {
                            counterIndex = 136;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage12Printed;
                            counterIncrementValue = 1;
                        }
                        else
                        {
                            throw new Exception("UNKNOWN TEMPLATE REGION!");
                        } // end of -- if ... else if ... else

                        break; // end of case PACKAGE_3

                    // Indices 137 to 140 by region; across the four numbered packages the indices
                    // run from 125 to 140 in package-then-region order.
                    case PhotoPackageID.PACKAGE_4:
                        if (packageRegion == TemplateRegion.US)
                        {
                            counterIndex = 137;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage13Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Japan)
                        {
                            counterIndex = 138;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage14Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.Euro)
                        {
                            counterIndex = 139;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage15Printed;
                            counterIncrementValue = 1;
                        }
                        else if (packageRegion == TemplateRegion.AP)
                        {
                            counterIndex = 140;
                            counterName = FliteRecorder.ObmeLia_SWCStrPPPackage16Printed;
                            counterIncrementValue = 1;
                        }
                        else
                        {
                            throw new Exception("UNKNOWN TEMPLATE REGION!");
                        } // end of -- if ... else if ... else

                        break; // end of case PACKAGE_4

                    // The custom package never reads packageRegion, so it is counted whatever
                    // region the data holds.
                    case PhotoPackageID.PACKAGE_CUSTOM:
                        counterIndex = 141;
                        counterName = FliteRecorder.ObmeLia_SWCStrPPPackage17Printed;
                        counterIncrementValue = 1;

                    break; // end of case PACKAGE_CUSTOM

                    default:
                        // An unknown package records nothing and surfaces only as an error trace.
                        throw new Exception("UNKNOWN PACKAGE ID");
                } // end of -- switch

                // Reached only when a case set a counter; unknown packages and regions leave
                // through the throws above.
                fliteRecorder.UpdateCounter(counterIndex, counterName, counterIncrementValue);
            }
            catch (Exception e)
            {
                // Cast failures, null data and unknown package or region values are all reported
                // with this one message.
                traceMessage = string.Format(" *** Exception : Photo Packages Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static UpdatePhotoPackagesPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static UpdatePhotoPackagesPrinted");

                // Written on every path through the worker.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static UpdatePhotoPackagesPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // UpdatePhotoPackagesPrinted(Object objectPhotoPackagesPrintedData)

        /// <summary>
        /// UpdateVideoFrameLayoutsPrinted
        /// </summary>
        /// <param name="objectVideoFrameLayoutsPrintedData"></param>
        private static void UpdateVideoFrameLayoutsPrinted(Object objectVideoFrameLayoutsPrintedData)
        {
            FliteRecorder fliteRecorder;
            VideoFramesLayoutID framesLayout;
            VideoFrameLayoutsPrintedData videoFrameLayoutsPrintedData = null;
            int counterIndex = 0;
            string counterName = string.Empty;
            int counterIncrementValue = 1;
            string traceMessage = string.Empty;

            // Unlike the image and media workers, this one traces no component ID, only entry,
            // exit and errors.
            try
            {
                //----------------------------------------------
                // TRACE -- Entering Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} entered", "Static UpdateVideoFrameLayoutsPrinted");

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Enter,
                    "Static PrintComponentCounter",
                    "Static UpdateVideoFrameLayoutsPrinted",
                    traceMessage);

                // Update Video Frame Layout Counter
                videoFrameLayoutsPrintedData = (VideoFrameLayoutsPrintedData)objectVideoFrameLayoutsPrintedData;
                // Created before the layout is known, so an unknown layout still constructs a
                // recorder.
                fliteRecorder = new FliteRecorder();
                // A null argument fails on this read; the exception is traced below and no counter
                // changes.
                framesLayout = videoFrameLayoutsPrintedData.FramesLayout;

                // Four square layouts map to consecutive indices 143 to 146, each incremented by 1
                // per call.
                switch (framesLayout)
                {
                    case VideoFramesLayoutID.LAYOUT_2x2:
                        counterIndex = 143;
                        counterName = FliteRecorder.ObmeLia_SWCStrVAP2x2Printed;
                        counterIncrementValue = 1;

                        break; // end of -- case LAYOUT_2x2:

                    // Example: LAYOUT_3x3 leads to UpdateCounter(144, the 3x3 name, 1).
                    case VideoFramesLayoutID.LAYOUT_3x3:
                        counterIndex = 144;
                        counterName = FliteRecorder.ObmeLia_SWCStrVAP3x3Printed;
                        counterIncrementValue = 1;

                        break; // end of -- case LAYOUT_3x3:

                    case VideoFramesLayoutID.LAYOUT_4x4:
                        counterIndex = 145;
                        counterName = FliteRecorder.ObmeLia_SWCStrVAP4x4Printed;
                        counterIncrementValue = 1;

                        break; // end of -- case LAYOUT_4x4:

                    case VideoFramesLayoutID.LAYOUT_5x5:
                        counterIndex = 146;
                        counterName = FliteRecorder.ObmeLia_SWCStrVAP5x5Printed;
                        counterIncrementValue = 1;
                        
                        break; // end of -- case LAYOUT_5x5:

                    default:
                        // An unknown layout leaves the try here, so UpdateCounter is not called.
                        throw new Exception("UNKNOWN VIDEO FRAMES LAYOUT ID");
                } // end of -- switch

                // The single update shared by all four layouts.
                fliteRecorder.UpdateCounter(counterIndex, counterName, counterIncrementValue);
            }
            catch (Exception e)
            {
                // Errors are traced and swallowed, so the pool thread finishes the work item
                // normally.
                traceMessage = string.Format(" *** Exception : Video Frame Layouts Printed Counter!\n{0}", e.Message);

                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Error,
                    "Static PrintComponentCounter",
                    "Static UpdateVideoFrameLayoutsPrinted",
                    traceMessage);
            }
            finally
            {
                //----------------------------------------------
                // TRACE -- Exiting Static Function
                //----------------------------------------------
                traceMessage = string.Format("{0} exited", "Static UpdateVideoFrameLayoutsPrinted");

                // Paired with the entry trace on every path.
                BasePrintComponentTrace.TraceMsg(
                    Tracing.GetTrace().Exit,
                    "Static PrintComponentCounter",
                    "Static UpdateVideoFrameLayoutsPrinted",
                    traceMessage);
            } // end of -- finally

            return;
        } // UpdateVideoFrameLayoutsPrinted(Object objectVideoFrameLayoutsPrintedData)

    } // end of -- class PrintComponentCounter
} // end of -- namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
