/*
 * A top-most progress window for video print jobs shows a phase line, a task line, a subtask line
 * and a progress bar. The constructor loads localized phase names and format strings once from the
 * print resources factory. Callers then set the bar with SpecifyProgressBarParameters and report
 * progress through InitialPhaseState, UpdateTaskState and UpdateSubTaskState, and the last two can
 * advance the bar through PerformStep. Each of those four methods ends in UpdateVisibility. The
 * window is shown only while both ActiveFlag and ShowProgressFlag are true; setting a flag alone
 * changes nothing until the next such call.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXVEVO.CUE.Windows.Controls.LimitedL10N;
using IXVEVO.CUE.Windows.Controls.OneVoice;

using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;
using ResourcesFactory = IXVEVO.CUE.Printing.Subsystem.PrintResources.ResourcesFactory;

using IXVEVO.CUE.Skinning;
using IXVEVO.CUE.Skinning.OneVoiceSkin;

using IXVEVO.CUE.Gallery.PrintTab;

using SysForm=System.Windows.Forms.Form;

namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint
{
   /// <summary>
   /// Hidden from COM, with no class interface generated.
   /// </summary>
   [ComVisible(false), ClassInterface(ClassInterfaceType.None)]
   public class VideoActionPrintProgressForm : IXVEVO.CUE.Windows.Controls.LimitedL10N.Form
   {
      //--------------------------------------------------------------------------
      #region Private and Protected Member Fields

      private const string CLASSNAME = "VideoActionPrintProgressForm";
      
      private IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton _buttonCancel;
      private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _PhaseLabel;
      private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TaskLabel;
      private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _SubTaskLabel;
      private IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar _TaskProgressBar;

      /// <summary>
      /// One of the two flags UpdateVisibility requires; both start false, so the form stays hidden
      /// until the caller sets them.
      /// </summary>
      private bool _ActiveFlag;
      /// <summary>
      /// Phase display strings, copied into the phase label by InitialPhaseState.
      /// </summary>
      private string _DeterminingFramesPhaseString;  
      private string _ExtractingFramesPhaseString;   
      /// <summary>
      /// Format strings: UpdateTaskState and UpdateSubTaskState pass current as argument 0 and
      /// limit as argument 1 to String.Format.
      /// </summary>
      private string _Frame_n_of_n_SubTaskString;    
      private string _LoadingTemplatesPhaseString;   
      private string _Object_n_of_n_SubTaskString;   
      /// <summary>
      /// Source of every localized string here; the constructor throws if the factory returns null.
      /// </summary>
      private IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources _pitResourceAssembly;
      /// <summary>
      /// Plain text with no format arguments, used for the PleaseWait subtask.
      /// </summary>
      private string _PleaseWait_SubTaskString;      
      private string _PopulatingTemplatesPhaseString;
      private bool _ShowProgressFlag;
      /// <summary>
      /// Amount PerformStep adds to the bar; it stays 0 until SpecifyProgressBarParameters or the
      /// property sets it, so earlier steps leave the bar unchanged.
      /// </summary>
      private int _StepIncrement;
      private string _Video_n_of_n_TaskString;       

      private System.ComponentModel.Container components = null;

      private FullPanelUserControl _FullPanelUserControlObj;

      #endregion Private and Protected Member Fields

      //--------------------------------------------------------------------------
      #region Construction and Destruction Methods

      public VideoActionPrintProgressForm(FullPanelUserControl fullPanelUserControlObj)
      {  //--------------------------------------------------------------------------
         // Constructor for SysForm...
         //--------------------------------------------------------------------------
         string methodName = "VideoActionPrintProgressForm()";
         string traceString = null;

         traceString = "S T A R T";
         VideoActionPrintTrace.TraceMsg(
            Tracing.GetTrace().Enter, CLASSNAME, methodName, traceString);

         try
         {  // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
            // Must run first, because the following lines use controls it creates.
            InitializeComponent();

            // This Progress Form is Not Cancellable...
            //
            _buttonCancel.Enabled = false;
            // The cancel path is switched off, so the user can't hide the window.
            _buttonCancel.Visible = false;

            // Get the PIT Resource Manager Assembly and apply Resources...
            //
            traceString = "Assign PIT (Print) Resource Manager.";
            VideoActionPrintTrace.TraceMsg(
               Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
            // Fetched before any string lookups, which all go through this object.
            PitResourceAssembly = ResourcesFactory.Resources;

            if (PitResourceAssembly == null)
            {
               // Thrown inside the try, so the catch below traces it and rethrows it to the
               // caller.
               throw new NullReferenceException(
                  "Unable to Create Resources Object.");
            }

            _FullPanelUserControlObj = fullPanelUserControlObj;

            // Both flags false means any update call made before the caller opts in keeps the form
            // hidden.
            _ActiveFlag     = false;
            _ShowProgressFlag = false;

            // Assign Progress Form Phase String Image Resources...
            //
            _DeterminingFramesPhaseString  = PitResourceAssembly.StringResourceManager.GetString("DeterminingFramesPhase");
            _ExtractingFramesPhaseString   = PitResourceAssembly.StringResourceManager.GetString("ExtractingFramesPhase");
            _LoadingTemplatesPhaseString   = PitResourceAssembly.StringResourceManager.GetString("LoadingTemplatesPhase");
            _PopulatingTemplatesPhaseString = PitResourceAssembly.StringResourceManager.GetString("PopulatingTemplatesPhase");

            // Assign Progress Form Task String Image Resources...
            //
            _Video_n_of_n_TaskString    = PitResourceAssembly.StringResourceManager.GetString("Video_n_of_n_Task");
            
            // Assign Progress Form Sub Task String Image Resources...
            //
            _Frame_n_of_n_SubTaskString  = PitResourceAssembly.StringResourceManager.GetString("Frame_n_of_n_SubTask");
            _Object_n_of_n_SubTaskString = PitResourceAssembly.StringResourceManager.GetString("Object_n_of_n_SubTask");
            _PleaseWait_SubTaskString    = PitResourceAssembly.StringResourceManager.GetString("PleaseWait");

         }  // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
         
         catch (Exception exc)
         {  // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

            // Only the message is traced, at Info level; the exception still propagates out of the
            // constructor.
            traceString = String.Format(" *** Exception : {0}", exc.Message);
            VideoActionPrintTrace.TraceMsg(
               Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
            
            throw exc;

         }  // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

         finally
         {  // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

            // Runs on success and on failure, so each Enter trace gets a matching Exit trace.
            traceString = "E N D";
            VideoActionPrintTrace.TraceMsg(
               Tracing.GetTrace().Exit, CLASSNAME, methodName, traceString);

         }  // - - - - - - - - - - - - - - - - - - - - - - - - - - - - -

      } // End of Constructor...

      /// <summary>
      ///  Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         
         base.Dispose(disposing);

      } // End of Dispose Method...
      #endregion Construction and Destruction Methods

      //--------------------------------------------------------------------------
      #region Component Designer generated code


      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VideoActionPrintProgressForm));
         this._buttonCancel = new IXVEVO.CUE.Windows.Controls.OneVoice.CommandButton();
         this._PhaseLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
         this._TaskLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
         this._TaskProgressBar = new IXVEVO.CUE.Windows.Controls.OneVoice.ProgressBar();
         this._SubTaskLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
         this.SuspendLayout();
         // 
         // _buttonCancel
         // 
         this._buttonCancel.CommandButtonStyle = IXVEVO.CUE.Windows.Controls.OneVoice.CommandButtonStyleEnum.StdCommandButton;
         this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this._buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("_buttonCancel.Font")));
         this._buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_buttonCancel.ImeMode")));
         this._buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("_buttonCancel.Location")));
         this._buttonCancel.Name = "_buttonCancel";
         this._buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("_buttonCancel.Size")));
         this._buttonCancel.TabIndex = 0;
         this._buttonCancel.Text = resources.GetString("_buttonCancel.Text");
         this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
         // 
         // _PhaseLabel
         // 
         this._PhaseLabel.Font = ((System.Drawing.Font)(resources.GetObject("_PhaseLabel.Font")));
         this._PhaseLabel.Image = null;
         this._PhaseLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_PhaseLabel.ImeMode")));
         this._PhaseLabel.Location = ((System.Drawing.Point)(resources.GetObject("_PhaseLabel.Location")));
         this._PhaseLabel.Name = "_PhaseLabel";
         this._PhaseLabel.Size = ((System.Drawing.Size)(resources.GetObject("_PhaseLabel.Size")));
         this._PhaseLabel.TabIndex = 1;
         this._PhaseLabel.Text = resources.GetString("_PhaseLabel.Text");
         this._PhaseLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_PhaseLabel.TextAlign")));
         // 
         // _TaskLabel
         // 
         this._TaskLabel.Font = ((System.Drawing.Font)(resources.GetObject("_TaskLabel.Font")));
         this._TaskLabel.Image = null;
         this._TaskLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TaskLabel.ImeMode")));
         this._TaskLabel.Location = ((System.Drawing.Point)(resources.GetObject("_TaskLabel.Location")));
         this._TaskLabel.Name = "_TaskLabel";
         this._TaskLabel.Size = ((System.Drawing.Size)(resources.GetObject("_TaskLabel.Size")));
         this._TaskLabel.TabIndex = 2;
         this._TaskLabel.Text = resources.GetString("_TaskLabel.Text");
         this._TaskLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_TaskLabel.TextAlign")));
         // 
         // _TaskProgressBar
         // 
         this._TaskProgressBar.AccessibleDescription = resources.GetString("_TaskProgressBar.AccessibleDescription");
         this._TaskProgressBar.AccessibleName = resources.GetString("_TaskProgressBar.AccessibleName");
         this._TaskProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_TaskProgressBar.Anchor")));
         this._TaskProgressBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_TaskProgressBar.BackgroundImage")));
         this._TaskProgressBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_TaskProgressBar.Dock")));
         this._TaskProgressBar.Enabled = ((bool)(resources.GetObject("_TaskProgressBar.Enabled")));
         this._TaskProgressBar.Font = ((System.Drawing.Font)(resources.GetObject("_TaskProgressBar.Font")));
         this._TaskProgressBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_TaskProgressBar.ImeMode")));
         this._TaskProgressBar.Location = ((System.Drawing.Point)(resources.GetObject("_TaskProgressBar.Location")));
         this._TaskProgressBar.Maximum = 100;
         this._TaskProgressBar.Minimum = 0;
         this._TaskProgressBar.Name = "_TaskProgressBar";
         this._TaskProgressBar.Size = ((System.Drawing.Size)(resources.GetObject("_TaskProgressBar.Size")));
         this._TaskProgressBar.TabIndex = ((int)(resources.GetObject("_TaskProgressBar.TabIndex")));
         this._TaskProgressBar.Text = resources.GetString("_TaskProgressBar.Text");
         this._TaskProgressBar.Visible = ((bool)(resources.GetObject("_TaskProgressBar.Visible")));
         // 
         // _SubTaskLabel
         // 
         this._SubTaskLabel.Font = ((System.Drawing.Font)(resources.GetObject("_SubTaskLabel.Font")));
         this._SubTaskLabel.Image = null;
         this._SubTaskLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_SubTaskLabel.ImeMode")));
         this._SubTaskLabel.Location = ((System.Drawing.Point)(resources.GetObject("_SubTaskLabel.Location")));
         this._SubTaskLabel.Name = "_SubTaskLabel";
         this._SubTaskLabel.Size = ((System.Drawing.Size)(resources.GetObject("_SubTaskLabel.Size")));
         this._SubTaskLabel.TabIndex = 4;
         this._SubTaskLabel.Text = resources.GetString("_SubTaskLabel.Text");
         this._SubTaskLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_SubTaskLabel.TextAlign")));
         // 
         // VideoActionPrintProgressForm
         // 
         this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
         this.CancelButton = this._buttonCancel;
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.ControlBox = false;
         this.Controls.Add(this._SubTaskLabel);
         this.Controls.Add(this._TaskProgressBar);
         this.Controls.Add(this._TaskLabel);
         this.Controls.Add(this._PhaseLabel);
         this.Controls.Add(this._buttonCancel);
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "VideoActionPrintProgressForm";
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.TopMost = true;
         this.ResumeLayout(false);
      }
      #endregion Component Designer generated code

      //--------------------------------------------------------------------------
      #region Public Properties

      public bool ActiveFlag
      {  // Get / Set the Active Boolean Flag for this object...
         //--------------------------------------------------------------------------
         get { return _ActiveFlag; }
         // Stores the flag only; visibility changes on the next UpdateVisibility call.
         set { _ActiveFlag = value; }

      } // End of ActiveFlag Accessors...

      public string Phase
      {  // Get / Set the Current Phase State...
         //--------------------------------------------------------------------------
         get { return _PhaseLabel.Text; }
         // Writes the label directly, with no lookup or formatting.
         set { _PhaseLabel.Text = value; }

      } // End of Phase Accessors...

      public Resources PitResourceAssembly
      {  // Get / Set the Print (PIT) Resource Assembly...
         //--------------------------------------------------------------------------
         get { return _pitResourceAssembly; }
         set { _pitResourceAssembly = value; }

      } // End of PitResourceAssembly Accessors...

      public int RangeCurrentPosition
      {  // Get / Set the Current Progress Position ...
         //--------------------------------------------------------------------------
         get { return _TaskProgressBar.Current; }
         // Passed straight to the bar with no range check; only PerformStep keeps the value within
         // RangeMax.
         set { _TaskProgressBar.Current = value; }

      } // End of RangeCurrentPosition Accessors...

      public int RangeMax
      {  // Get / Set the Maximum Progress Position ...
         //--------------------------------------------------------------------------
         get { return _TaskProgressBar.Maximum; }
         set { _TaskProgressBar.Maximum = value; }

      } // End of RangeMax Accessors...

      public int RangeMin
      {  // Get / Set the Minimum Progress Position ...
         //--------------------------------------------------------------------------
         get { return _TaskProgressBar.Minimum; }
         set { _TaskProgressBar.Minimum = value; }

      } // End of RangeMin Accessors...

      public bool ShowProgressFlag
      {  // Get / Set the Show Progress Boolean Flag...
         //--------------------------------------------------------------------------
         get { return _ShowProgressFlag; }
         // Like ActiveFlag, this takes effect only on the next UpdateVisibility call.
         set { _ShowProgressFlag = value; }

      } // End of ShowProgressFlag Accessors...

      public int StepIncrement
      {  // Get / Set the Step Progress Increment...
         //--------------------------------------------------------------------------
         get { return _StepIncrement; }
         // Unlike SpecifyProgressBarParameters, the setter accepts negative values, and
         // PerformStep then checks only the upper bound.
         set { _StepIncrement = value; }

      } // End of StepIncrement Accessors...

      public string SubTask
      {  // Get / Set the Current Sub Task State...
         //--------------------------------------------------------------------------
         get { return _SubTaskLabel.Text; }
         set { _SubTaskLabel.Text = value; }
            
      } // End of SubTask Accessors...

      public string Task
      {  // Get / Set the Current Task State...
         //--------------------------------------------------------------------------
         get { return _TaskLabel.Text; }
         set { _TaskLabel.Text = value; }
            
      } // End of Task Accessors...
      #endregion Public Properties

      //--------------------------------------------------------------------------
      #region Public Methods

      public void InitialPhaseState(PhaseEnum phase)
      {
         try
         {
            // Maps the phase to its localized name; EmptyPhase and any unlisted value clear the
            // label.
            switch (phase) 
            {  // Switch on Phase...

               case PhaseEnum.EmptyPhase:
                  Phase = String.Empty;
                  break;

               case PhaseEnum.DetermineFramesPhase:
                  Phase = _DeterminingFramesPhaseString;
                  break;

               case PhaseEnum.ExtractingFramesPhase:
                  Phase = _ExtractingFramesPhaseString;
                  break;

               case PhaseEnum.LoadingTemplatesPhase:
                  Phase = _LoadingTemplatesPhaseString;
                  break;

               case PhaseEnum.PopulatingTemplatesPhase:
                  Phase = _PopulatingTemplatesPhaseString;
                  break;

               default:
                  Phase = String.Empty;
                  break;

            }  // End of Switch on Phase...

            // A new phase starts with blank task and subtask lines and the bar back at RangeMin.
            Task    = String.Empty;
            SubTask = String.Empty;
            RangeCurrentPosition = RangeMin;    // Reset the Progress Bar...
         }
         finally
         {
            // In a finally block, so visibility is rechecked even if an earlier step throws.
            UpdateVisibility();
         }

      } // End of InitialPhaseState Method...

      public void PerformStep()
      {
         //--------------------------------------
         // Perform a Step from reference position...
         // Only stay within specified Min / Max values...
         //--------------------------------------
         int holdcurrent = RangeCurrentPosition + StepIncrement;

         // Clamps only the top: Current 95, step 10, max 100 gives 105, so the bar is set to 100;
         // Current 40 gives 50 and is stored as is.
         if (holdcurrent > RangeMax)
         {
            RangeCurrentPosition = RangeMax;
            return;
         }

         RangeCurrentPosition = holdcurrent;
         return;

      } // End of PerformStep Method...

      /// <summary>
      /// Checks run in a fixed order: negatives are repaired first, then min and max are swapped if
      /// reversed. So min -5 and max -3 become 0 and 100, while min 50 and max 10 become 10 and 50.
      /// </summary>
      public void SpecifyProgressBarParameters(
         int rangeMin, int rangeMax, int rangePosition, int stepIncr)
      {  //--------------------------------------
         // Set up the initial progress bar configuration parameters...
         //--------------------------------------
         string methodName = "SpecifyProgressBarParameters()";
         string traceString = String.Empty;
         // Temporary holder for the min/max exchange.
         int swap = 0;

         try
         {
            //--------------------------------------
            // Validity checks to avoid exceptions when setting bounds...
            //--------------------------------------
            if (rangeMin < 0)
            {
               traceString = String.Format(" *** Invalid Progress Bar Minimum Range Value Specified: {0}\n" +
                  "Setting Value to 0.", 
                  rangeMin.ToString(CultureInfo.InvariantCulture));
               VideoActionPrintTrace.TraceMsg(
                  Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
         
               rangeMin = 0;
            }

            // A negative maximum is replaced by 100, not by 0 as the other negative inputs are.
            if (rangeMax < 0)
            {
               traceString = String.Format(" *** Invalid Progress Bar Maximum Range Value Specified: {0}\n" +
                  "Setting Value to 100.",         
                  rangeMax.ToString(CultureInfo.InvariantCulture));
               VideoActionPrintTrace.TraceMsg(
                  Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
         
               rangeMax = 100;
            }

            // Runs after the negative fixes, so both values are already non-negative when
            // compared.
            if (rangeMax < rangeMin)
            {  // Swap Views...

               traceString = String.Format(" *** Specified Minimum Progress Bar Value is Greater than Specified Maximum Range Value : Min = {0}  Max = {1}\n" +
                  "Swapping Values.",  
                  rangeMin.ToString(CultureInfo.InvariantCulture), rangeMax.ToString(CultureInfo.InvariantCulture));
               VideoActionPrintTrace.TraceMsg(
                  Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
         
               swap     = rangeMax;
               rangeMax = rangeMin;
               rangeMin = swap;
            }

            // Checked only for being negative; a position above rangeMax or below rangeMin is
            // passed to the bar unchanged.
            if (rangePosition < 0)
            {  
               traceString = String.Format(" *** Invalid Progress Bar Current Position Value Specified: {0}\n" +
                  "Setting Value to 0.",  
                  rangePosition.ToString(CultureInfo.InvariantCulture));
               VideoActionPrintTrace.TraceMsg(
                  Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
         
               rangePosition = 0;
            }

            // Zero is accepted and makes PerformStep a no-op; only negatives fall back to 10.
            if (stepIncr < 0)
            {  
               traceString = String.Format(" *** Invalid Progress Bar Step Increment Value Specified: {0}\n" +
                  "Setting Value to 10.",   
                  stepIncr.ToString(CultureInfo.InvariantCulture));
               VideoActionPrintTrace.TraceMsg(
                  Tracing.GetTrace().Info, CLASSNAME, methodName, traceString);
         

               stepIncr = 10;
            }

            // Applied as minimum, then maximum, then position, then step.
            RangeMin = rangeMin;
            RangeMax = rangeMax;
            RangeCurrentPosition = rangePosition;
            StepIncrement = stepIncr;
         }
         finally
         {
            // Rechecks visibility even if a property setter throws.
            UpdateVisibility();
         }

      } // End of SpecifyProgressBarParameters Method...

      /// <summary>
      /// current and limit are used only to fill the Video_n_of_n text; when bStep is true the bar
      /// moves by StepIncrement, not to current.
      /// </summary>
      public void UpdateTaskState(TaskEnum task, int current, int limit, bool bStep)
      {
         try
         {
            // EmptyTask and any unlisted value clear the task line.
            switch (task) 
            {  // Switch on Task...

               case TaskEnum.EmptyTask:
                  Task = String.Empty;
                  break;

               case TaskEnum.Video_n_of_n:
                  Task = 
                     String.Format(_Video_n_of_n_TaskString, current, limit);
                  break;

               default:
                  Task = String.Empty;
                  break;

            }  // End of Switch on Task...

            // The step comes after the text change, so both show in the same UpdateVisibility
            // repaint.
            if (bStep == true)
            {  // Perform a Default Step...
               PerformStep();
            }
         }
         finally
         {
            UpdateVisibility();
         }

      } // End of UpdateTaskState Method...

      /// <summary>
      /// Same pattern as UpdateTaskState, applied to the subtask line and its format strings.
      /// </summary>
      public void UpdateSubTaskState(SubTaskEnum subTask, 
         int current, int limit, bool bStep)
      {
         try
         {
            switch (subTask) 
            {  // Switch on Sub Task...

               case SubTaskEnum.EmptySubTask:
                  SubTask = String.Empty;
                  break;

               case SubTaskEnum.Frame_n_of_n:
                  SubTask = 
                     String.Format(_Frame_n_of_n_SubTaskString, current, limit);
                  break;

               case SubTaskEnum.Object_n_of_n:
                  SubTask = 
                     String.Format(_Object_n_of_n_SubTaskString, current, limit);
                  break;

               // Ignores current and limit and shows the fixed wait text.
               case SubTaskEnum.PleaseWait:
                  SubTask = _PleaseWait_SubTaskString;
                  break;

               default:
                  SubTask = String.Empty;
                  break;

            }  // End of Switch on Sub Task...

            // The step size is always StepIncrement, whichever subtask is shown.
            if (bStep == true)
            {  // Perform a Default Step...
               PerformStep();
            }
         }
         finally
         {
            UpdateVisibility();
         }

      } // End of UpdateSubTaskState Method...
      #endregion Public Methods
      
      //--------------------------------------------------------------------------
      #region Specified Assembly Implementation Methods

      // Button Event Callback...
      //
      private void _buttonCancel_Click(object sender, System.EventArgs e)
      {
         // Clearing the flag and rechecking hides the form until ShowProgressFlag is set again and
         // an update call is made.
         ShowProgressFlag = false;
         UpdateVisibility();
      }
      #endregion Specified Assembly Implementation Methods

      //--------------------------------------------------------------------------
      #region Protected and Private Methods

      // Override OnLoad to apply OneVoice skin...
      //
      protected override void OnLoad(EventArgs e)
      {
         // Skipped in the designer, where the skin lookup would run at design time.
         if (!this.DesignMode)
         {  // NOT Design Mode...

            LoadOVSkin();
         }

         // base.OnLoad(e) must be called in order to raise the Form's 
         // OnLoad event.  This ensures that any user defined event handlers 
         // are executed.
         base.OnLoad(e);

      } // End of OnLoad Method...

      /// <summary>
      /// Replaces the designer's background color with the skin's named color "White".
      /// </summary>
      private void LoadOVSkin()
      {
         //Decorate the Form with a Background
         //Set a control's Backcolor property to a namedColor from xml skin file
         this.BackColor = Skin.GetColor("White");

      } // End of LoadOVSkin Method...

      /// <summary>
      /// Public, so callers can apply flag changes right away without issuing a progress update.
      /// </summary>
      public void UpdateVisibility()
      {
         if ((ActiveFlag == true) && (ShowProgressFlag == true))
         {
            this.Show();
            // Update paints pending invalidated areas synchronously, so new label and bar values
            // appear even when the calling thread keeps working without returning to the message
            // loop.
            this.Update();
            return;
         }

         // Reached whenever either flag is false.
         this.Hide();
         return;
      }
      #endregion Protected and Private Methods
   
   }  // End of Class VideoActionPrintProgressForm...

}  // End of Namespace IXVEVO.CUE.Printing.Apps.VideoActionPrint...
