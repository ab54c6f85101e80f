using System;
using System.Drawing.Printing;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// Base class for print execution.
    /// </summary>
    public abstract class PrintExecutionBase
    {
        #region "Abstract methods"

        /// <summary>
        /// Prints the layout set in XMLLayout through PrintDocument; doShowProgress chooses whether
        /// progress is shown while pages are sent to the printer.
        /// </summary>
        public abstract void Print(bool doShowProgress);

        /// <summary>
        /// Shows the same layout in a preview instead of sending it to the printer.
        /// </summary>
        public abstract void Preview();

        /// <summary>
        /// Gets or sets the custom pages.
        /// </summary>
        /// <value>The custom pages.</value>
        public abstract int[] CustomPages
        {
            // Page numbers to print when only some pages are wanted; the shown code puts no rule
            // on order, duplicates or an empty array.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the enable PNG transpanency.
        /// </summary>
        /// <value>The enable PNG transpanency.</value>
        public abstract bool EnablePngTranspanency
        {
            // When true, PNG images are drawn keeping their transparency.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the print document.
        /// </summary>
        /// <value>The print document.</value>
        public abstract PrintDocument PrintDocument
        {
            // The document whose printer and page settings are used for printing and preview.
            get;
            set;
        }

        /// <summary>
        /// The XML layout text that is turned into pages.
        /// </summary>
        public abstract string XMLLayout
        {
            get;
            set;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Backing fields are private, so derived classes raise these events only through the On
        /// methods below.
        /// </summary>
        private PrintEventHandler beginPrint;

        private PrintEventHandler endPrint;

        private PrintPageEventHandler printPage;

        private PrintEventHandler pagePrinted;

        private QueryPageSettingsEventHandler queryPageSettings;

        /// <summary>
        /// Occurs when [begin print].
        /// </summary>
        public event PrintEventHandler BeginPrint
        {  
            // synchronize access to delegate field  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]  
            add  
            {  
                // Synchronized puts a lock on this instance, so adding and removing handlers from
                // several threads cannot lose a subscription in the read-modify-write of the
                // delegate field.
                beginPrint += value;  
            }  
            // Removal takes the same instance lock as add, so the two can never interleave.
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]   
            remove  
            {  
                beginPrint -= value;  
            }  
        }  

        /// <summary>
        /// Occurs when [end print].
        /// </summary>
        public event PrintEventHandler EndPrint
        {  
            // synchronize access to delegate field  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]  
            add  
            {  
                endPrint += value;  
            }  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]   
            remove  
            {  
                endPrint -= value;  
            }  
        }  

        /// <summary>
        /// Occurs when [print page].
        /// </summary>
        public event PrintPageEventHandler PrintPage
        {  
            // synchronize access to delegate field  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]  
            add  
            {  
                printPage += value;  
            }  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]   
            remove  
            {  
                printPage -= value;  
            }  
        }  

        /// <summary>
        /// Occurs when [page printed].
        /// </summary>
        public event PrintEventHandler PagePrinted
        {  
            // synchronize access to delegate field  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]  
            add  
            {  
                pagePrinted += value;  
            }  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]   
            remove  
            {  
                pagePrinted -= value;  
            }  
        }  

        /// <summary>
        /// Occurs when [query page settings].
        /// </summary>
        public event QueryPageSettingsEventHandler QueryPageSettings
        {  
            // synchronize access to delegate field  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]  
            add  
            {  
                queryPageSettings += value;  
            }  
            [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]   
            remove  
            {  
                queryPageSettings -= value;  
            }  
        }  

        /// <summary>
        /// Called when [print page].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        protected virtual void OnPrintPage(Object sender, PrintPageEventArgs args)
        {
            // The field is read twice without the lock, so a handler removed between the check and
            // the call can still run, or the call can meet null. Copying to a local first would
            // avoid the second read.
            if (printPage != null)
            {
                // Handlers run in subscription order; if one throws, the ones after it do not run
                // and the exception reaches the caller.
                printPage(sender, args);
            }
        }

        /// <summary>
        /// Called when [page printed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>        
        protected virtual void OnPagePrinted(Object sender, PrintEventArgs args)
        {
            // Raised after each page has been printed, unlike PrintPage, which asks handlers to
            // draw it.
            if (pagePrinted != null)
            {
                pagePrinted(sender, args);
            }
        }

        /// <summary>
        /// Called when [query page settings event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        protected virtual void OnQueryPageSettings(Object sender, QueryPageSettingsEventArgs args)
        {
            // Handlers may change args.PageSettings before the next page is printed.
            if (queryPageSettings != null)
            {
                queryPageSettings(sender, args);
            }
        }


        /// <summary>
        /// Called when [begin print event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>        
        protected virtual void OnBeginPrint(Object sender, PrintEventArgs args)
        {
            // Virtual, so a derived class can run its own setup before or after the subscribers
            // are notified.
            if (beginPrint != null)
            {
                beginPrint(sender, args);
            }
        }

        /// <summary>
        /// Called when [end print event].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        protected virtual void OnEndPrint(Object sender, PrintEventArgs args)
        {
            // With no subscribers, nothing happens and no exception is thrown.
            if (endPrint != null)
            {
                endPrint(sender, args);
            }
        }

        #endregion
    }
}
