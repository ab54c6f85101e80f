/*
 * Base work area for a print component: it owns a PanelBase that it places into a host WinForms
 * Panel supplied by the print framework, and it exposes virtual lifecycle hooks for derived
 * components to override. The expected order is construction, setting BasePrintComponentResources,
 * Initialize, then ActivateWorkArea and DeactivateWorkArea as the component is shown and hidden,
 * and Terminate at the end. ActivateWorkArea stores the framework, sets its title bar, sizes and
 * adds the panel, marks the area active and then calls ActivateComponent; DeactivateWorkArea
 * removes the panel, clears the flag and calls DeactivateComponent. Two permission flags, for
 * deactivation and termination, are read and written under the instance's monitor. Most methods
 * trace entry and exit and log exceptions instead of rethrowing them.
 */
using System;
using System.Threading;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IXVEVO.CUE.Gallery.PrintTab;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;

namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
	/// <summary>
	/// ComVisible(false) keeps this class out of COM exposure even when the assembly as a whole is
	/// COM-visible.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class PrintComponentWorkArea
	{

		//----------------------------------------------------------------
		//		PRIVATE & PROTECTED VARIABLES
		//----------------------------------------------------------------
		private const string CLASSNAME = "PrintComponentWorkArea";
		//----------------------------------------------------------------
		//		Protected Variables
        //----------------------------------------------------------------
        protected AddRemoveAssetQueue _AddRemoveAssetQ;
        /// <summary>
        /// Both permission flags start true in the constructor and are meant to be reached through
        /// the monitor-guarded Read and Write methods, since they have no properties.
        /// </summary>
        protected bool _AllowDeactivation;
		protected bool _AllowTermination;
		

		/// <summary>
		/// Panel this component draws into; created in the constructor and moved into and out of
		/// _WorkArea by ActivateWorkArea, DeactivateWorkArea and ShowPanel.
		/// </summary>
		protected PanelBase _ComponentPanel;
		protected IPrintFramework _IPrintFramework;
		protected IPrintFxTray _PrintFrameworkTray = null;
		protected PrintTray _PrintTray = null;

		/// <summary>
		/// Text handed to the framework's title bar each time ActivateWorkArea runs with a non-null
		/// framework.
		/// </summary>
		protected string _Title;

		/// <summary>
		/// Host panel, null until ActivateWorkArea assigns it; ShowPanel and DeactivateWorkArea
		/// depend on it being set.
		/// </summary>
		protected Panel _WorkArea;
		/// <summary>
		/// True between a successful ActivateWorkArea and the next successful DeactivateWorkArea;
		/// it is changed before the component hooks run.
		/// </summary>
		protected bool _WorkAreaActivated;

        protected bool _DateChangeEventFiredWhenNotinPrintTab;

        /// <summary>
        /// Resources that Initialize copies onto the component panel, so they must be assigned
        /// before Initialize is called.
        /// </summary>
        protected IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources _Resources;

		//----------------------------------------------------------------
		//		PUBLIC INTERFACE
		//----------------------------------------------------------------

		//----------------------------------------------------------------
		//		Public Variables
		//----------------------------------------------------------------
        public AddRemoveAssetQueue AddRemoveAssetQ
        {
            // The queue is created in the constructor; the setter replaces it outright.
            get { return _AddRemoveAssetQ; }//AddType(22530),AddType(23567)
            set { _AddRemoveAssetQ = value; }//AddType(22530),AddType(23567)
        }
	
      public Subsystem.PrintResources.Resources BasePrintComponentResources
        {
            get { return _Resources; }
            set { _Resources = value;}
        }

		public PanelBase ComponentPanel 
		{
			get { return _ComponentPanel; }
			set { _ComponentPanel = value; }
		}

		/// <summary>
		/// Plain store with no side effects; the title bar is only pushed to the framework inside
		/// ActivateWorkArea.
		/// </summary>
		public IPrintFramework Framework
		{
			get { return _IPrintFramework; }
			set { _IPrintFramework = value; }
		} 

		public PrintTray HPPrintTray //AddType(20543)
		{
			set { _PrintTray = value; }
			get { return _PrintTray; }
		}

		public IPrintFxTray PrintFrameworkTray //AddType(20543)
		{
			set { _PrintFrameworkTray = value; }
			get { return _PrintFrameworkTray; }
		}

        public string Title //AddType(23567)
        {
            get { return _Title; }//AddType(22530),AddType(23567)
            set { _Title = value; }//AddType(22530),AddType(23567)
        }//AddType(22530),AddType(23567)

		/// <summary>
		/// Assigning this directly skips sizing, adding the panel and the activation hook that
		/// ActivateWorkArea performs.
		/// </summary>
		public Panel WorkArea
		{
			get { return _WorkArea; }
			set { _WorkArea = value; }
		}

		/// <summary>
		/// Unlike the deactivation and termination flags, this flag is read and written without
		/// locking.
		/// </summary>
		public bool WorkAreaActivated
		{
			get { return _WorkAreaActivated; }
			set { _WorkAreaActivated = value; }
		}

        /// <summary>
        /// Flag if data change event is fired but not handled when print tab is not selected
        /// </summary>
        public bool DateChangeEventFiredWhenNotinPrintTab //AddType(22676)
        {
            get { return _DateChangeEventFiredWhenNotinPrintTab; } //AddType(22676)
            set { _DateChangeEventFiredWhenNotinPrintTab = value; } //AddType(22676)
        } //AddType(22676)
		//----------------------------------------------------------------
		//		Public Methods
		//----------------------------------------------------------------

        /// <summary>
        /// Constructor
        /// </summary>
        public PrintComponentWorkArea()
        {
	      // The try/finally makes sure the exit trace is written even if initialisation throws;
	      // with no catch, such an exception still reaches the caller.
	      string traceMsg = string.Empty;

	      try
	      {
              // Constructor Entrance Trace Message //AddType(22530),AddType(23567)
              traceMsg = string.Format("{0} entered", CLASSNAME + " Ctor");
              BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, CLASSNAME + " Ctor", traceMsg); //AddType(22530),AddType(23567)

              _AddRemoveAssetQ = new AddRemoveAssetQueue();     //AddType(22530),AddType(23567)
              // Deactivation and termination start out allowed until a caller clears them through
              // DeactivationFlagWrite or TerminationFlagWrite.
              _AllowDeactivation = true;                        //AddType(22530),AddType(23567)
              _AllowTermination = true;                         //AddType(22530),AddType(23567)
              _WorkAreaActivated = false;                       //AddType(22530),AddType(23567)
              _DateChangeEventFiredWhenNotinPrintTab = false;   //AddType(22676)
              // Because a fresh PanelBase is created here, ComponentPanel is non-null unless a
              // caller later assigns null.
              _ComponentPanel = new PanelBase();
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", CLASSNAME + " Ctor");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, CLASSNAME + " Ctor", traceMsg);      
	      }
        }

		/// <summary>
		/// The argument is unused in this base version, which only traces, so any behaviour comes
		/// from overrides.
		/// </summary>
		public virtual void SetDoNotShowDialogsFlag(bool showDialogs)
		{
 	      string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "SetDoNotShowDialogsFlag");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "SetDoNotShowDialogsFlag", traceMsg);          
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "SetDoNotShowDialogsFlag");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "SetDoNotShowDialogsFlag", traceMsg);      
	      }
		}

		public bool DeactivationFlagRead()
		{
		  string traceMsg = string.Empty;
		  bool flag;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "DeactivationFlagRead");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "DeactivationFlagRead", traceMsg);          

            // Locking on the instance keeps this read consistent with a concurrent
            // DeactivationFlagWrite; any other code that locks this object contends for the same
            // monitor.
            Monitor.Enter(this);

			flag = _AllowDeactivation;
          }
          finally
	      {
            // The monitor is released in finally so that it is not left held if the read path
            // throws.
            Monitor.Exit(this);
			
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "DeactivationFlagRead");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "DeactivationFlagRead", traceMsg);      
	      }
	     
		  return flag;
		}

       public void DeactivationFlagWrite(bool flag)
	   {
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "DeactivationFlagWrite");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "DeactivationFlagWrite", traceMsg);          

            // Same monitor as DeactivationFlagRead, so writes are ordered with respect to reads
            // made on other threads.
            Monitor.Enter(this);

			_AllowDeactivation = flag;
          }
          finally
	      {
            Monitor.Exit(this);
			
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "DeactivationFlagWrite");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "DeactivationFlagWrite", traceMsg);      
	      }
	   }

       public bool TerminationFlagRead()
	   {
		  string traceMsg = string.Empty;
		  bool flag;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "TerminationFlagRead");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "TerminationFlagRead", traceMsg);          

            // Uses the same instance monitor as the deactivation flag methods, so both flags share
            // one lock.
            Monitor.Enter(this);

			flag = _AllowTermination;
          }
          finally
	      {
            Monitor.Exit(this);
			
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "TerminationFlagRead");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "TerminationFlagRead", traceMsg);      
	      }
	     
		  return flag;
	   }

       public void TerminationFlagWrite(bool flag)
	   {
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "TerminationFlagWrite");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "TerminationFlagWrite", traceMsg);          

            // The write takes the same instance lock as TerminationFlagRead.
            Monitor.Enter(this);

			_AllowTermination = flag;
          }
          finally
	      {
            Monitor.Exit(this);
			
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "TerminationFlagWrite");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "TerminationFlagWrite", traceMsg);      
	      }
	   }
	

		/// <summary>
		/// Hook called by ActivateWorkArea after the panel is in the work area and
		/// WorkAreaActivated is true; the base version only traces.
		/// </summary>
		public virtual void ActivateComponent()
		{
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "ActivateComponent");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ActivateComponent", traceMsg);          
          }
		  catch (Exception exc)
          {
            string str = string.Format("Unable To Initialize Base Print Component Workarea.\n{0}", exc.Message);
            // Logged at Exception level and not rethrown, so callers of the base method never see
            // the exception.
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception, CLASSNAME,"ActivateComponent", str);
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "ActivateComponent");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ActivateComponent", traceMsg);      
	      }
		}


		/// <summary>
		/// Hook called by DeactivateWorkArea after the panel is removed and WorkAreaActivated is
		/// false; the base version only traces.
		/// </summary>
		public virtual void DeactivateComponent()
		{
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "DeactivateComponent");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "DeactivateComponent", traceMsg);          
          }
		  catch (Exception exc)
          {
            string str = string.Format("Unable To Initialize Base Print Component Workarea.\n{0}", exc.Message);
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception, CLASSNAME,"DeactivateComponent", str);
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "DeactivateComponent");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "DeactivateComponent", traceMsg);      
	      }
		}

		
		


		/// <summary>
		/// Pushes this work area's resources down to the component panel. Any exception, such as
		/// one from a null ComponentPanel, is logged at Exception level and swallowed.
		/// </summary>
		public virtual void Initialize()
		{
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "Initialize");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "Initialize", traceMsg);          

	        _ComponentPanel.BasePrintComponentResources = this.BasePrintComponentResources;
          }
		  catch (Exception exc)
          {
            string str = string.Format("Unable To Initialize Base Print Component Workarea.\n{0}", exc.Message);
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception, CLASSNAME,"Initialize", str);
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "Initialize");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "Initialize", traceMsg);      
	      }
		}


		/// <summary>
		/// The base version only traces entry and exit, and unlike the other hooks it has no catch
		/// block.
		/// </summary>
		public virtual void Terminate()
		{
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "Terminate");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "Terminate", traceMsg);          
		  }
	      finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "Terminate");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "Terminate", traceMsg);      
	      }
		}

		//----------------------------------------------------------------
		//		PROTECTED INTERFACE
		//----------------------------------------------------------------
		
		protected void ShowPanel()
		{
		  // Convenience overload that shows the panel without forcing a re-add by delegating to
		  // ShowPanel(false).
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "ShowPanel ... Default (i.e., Force Flag is False)");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ShowPanel ... Default (i.e., Force Flag is False)", traceMsg);          
            
			// Do Not Force Update (23076)
		    ShowPanel(false);
          }
		  catch (Exception exc)
          {
            string str = string.Format("Unable To Show Panel.\n{0}", exc.Message);
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception, CLASSNAME,"ShowPanel ... Default (i.e., Force Flag is False)", str);
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "ShowPanel ... Default (i.e., Force Flag is False)");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ShowPanel ... Default (i.e., Force Flag is False)", traceMsg);      
	      }
		}

		/// <summary>
		/// Makes sure the component panel sits in the work area. It is added if missing; if it is
		/// already present, it is removed and re-added only when bForceUpdate is true, so WinForms
		/// handles it again as a newly added control.
		/// </summary>
		protected void ShowPanel(bool bForceUpdate)
		{
		  string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "ShowPanel ... with Force Update Flag");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ShowPanel ... with Force Update Flag", traceMsg);          

            // This Line Is Required To Resume Scrolling Operations (23076)
            _WorkArea.SuspendLayout();

			// Example: panel already present with bForceUpdate false leaves Controls untouched;
			// present with true removes and then adds it; absent adds it whatever the flag is.
			if (_WorkArea.Contains(_ComponentPanel)) 
			{
				if (bForceUpdate) 
				{
					_WorkArea.Controls.Remove(_ComponentPanel);
					_WorkArea.Controls.Add(_ComponentPanel);
				}
			} 
			else 
			{
				_WorkArea.Controls.Add(_ComponentPanel);
			}

			// Force Repaint From The Top Level Control (This Is Required For Invalid Rectangles Elsewhere in The CUE Framework) (23149)
			_WorkArea.TopLevelControl.BringToFront();

            // Pairs with the SuspendLayout above, so the layout work from Remove and Add is
            // applied in a single pass here.
            _WorkArea.ResumeLayout();
          }
		  catch (Exception exc)
          {
            string str = string.Format("Unable To Show Panel.\n{0}", exc.Message);
            // A null _WorkArea or a null TopLevelControl ends up here as an exception and is only
            // logged.
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception, CLASSNAME,"ShowPanel ... with Force Update Flag", str);
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "ShowPanel ... with Force Update Flag");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ShowPanel ... with Force Update Flag", traceMsg);      
	      }
		}

		//----------------------------------------------------------------
		//		PUBLIC INTERFACE
		//----------------------------------------------------------------

		public void ActivateWorkArea(IPrintFramework framework, Panel workArea)
		{
 	      string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "ActivateWorkArea");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "ActivateWorkArea", traceMsg);          

			// The framework is stored before any validation, so it stays set even when the work
			// area turns out to be null.
			Framework = framework;
			
			// Set Title Bar
			if (Framework != null) 
			{
                // Skipped when no framework is supplied; the title is otherwise pushed on every
                // activation.
                Framework.SetTitleBar(Title);           //AddType(23567)
            }

			WorkArea = workArea;
			
			// A null host panel is turned into an exception so the catch below logs it as an
			// Error. The method then returns without adding the panel, setting WorkAreaActivated
			// or calling ActivateComponent.
			if (WorkArea == null) 
			{
				throw new Exception("WorkArea Panel Does Not Exist!");
			}

			// The panel is sized from the host's Width and Height before it is added, so it
			// appears at the host's size.
			ComponentPanel.Display(_WorkArea.Width, _WorkArea.Height); 
			// Added without the Contains check that ShowPanel performs.
			WorkArea.Controls.Add(_ComponentPanel);
			// Update repaints the invalidated regions immediately, so the panel is drawn before
			// the component hook runs.
			_WorkArea.Update();
			WorkAreaActivated = true;

			// Called last so overrides find the panel placed and WorkAreaActivated already true.
			ActivateComponent();
          }
		  catch (Exception exc)
          {
      	    // Errors are logged instead of rethrown; the return still lets the finally write the
      	    // exit trace.
      	    BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error, CLASSNAME, "ActivateWorkArea", exc.Message);
			return;
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "ActivateWorkArea");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "ActivateWorkArea", traceMsg);            
	      }

		}

		public void DeactivateWorkArea()
		{
 	      string traceMsg = string.Empty;

	      try
	      {
	        // Entrance Trace Message 
		    traceMsg = string.Format("{0} entered", "DeactivateWorkArea");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter, CLASSNAME, "DeactivateWorkArea", traceMsg);          

			// As in activation, a missing work area becomes a logged error, DeactivateComponent is
			// not called and WorkAreaActivated keeps its previous value.
			if (WorkArea == null) 
			{
				throw new Exception("WorkArea Does Not Exist!");
			}

			// Removal is guarded, so deactivating twice, or before the panel was ever added, does
			// not fail here.
			if (WorkArea.Contains(_ComponentPanel)) 
			{
				WorkArea.Controls.Remove(_ComponentPanel);
			}
			_WorkArea.Update();
			WorkAreaActivated = false;

			// Runs after the panel is removed and the activation flag is cleared.
			DeactivateComponent();
          }
		  catch (Exception exc)
          {
      	    BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Error, CLASSNAME, "DeactivateWorkArea", exc.Message);
	    	return;
          }
          finally
	      {
	        // Exit Trace Message 
		    traceMsg = string.Format("{0} exited", "DeactivateWorkArea");
            BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit, CLASSNAME, "DeactivateWorkArea", traceMsg);            
	      }
		}


	} // End of PrintComponentWorkArea Class
	     
} // End IXVEVO.CUE.Printing.Apps.BasePrintComponent
