/*
 * A Windows Forms panel base that fills its parent by default, carries an identifier string and a
 * resources object for subclasses, and shows itself through Display. The constructor sets a 10 by
 * 10 size at left 0, docked Fill, with the identifier "ComponentPanel". The two-argument Display
 * forwards to the four-argument one with left 0 and Fill docking. That overload applies the values
 * and makes the panel visible. The constructor and each method write enter and exit trace
 * messages, the exit one in a finally block so it is written even when the body throws.
 */
using System;
using System.Windows.Forms;
using System.Resources;


using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Gallery.Asset;



namespace IXVEVO.CUE.Printing.Apps.BasePrintComponent
{
  /// <summary>
  /// Keeps this type hidden from COM clients even if its assembly is marked COM-visible.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(false)]
  public class PanelBase : IXVEVO.CUE.Windows.Controls.LimitedL10N.Panel
  {
    private const string CLASSNAME = "PanelBase";

    private string _PanelID;
    /// <summary>
    /// Protected so subclasses read it directly. It stays null until a caller assigns
    /// BasePrintComponentResources.
    /// </summary>
    protected Resources _Resources;

    #region Properties

    public Resources BasePrintComponentResources
    {
      set { _Resources = value; }
      get { return _Resources; }
    }

    public string PanelID
    {
      get { return _PanelID; }
      set { _PanelID = value; }
    }

    #endregion

    #region Constructors

    public PanelBase()
    {
      string traceStr = string.Empty;

      try
      {
        traceStr = string.Format("{0} entered", "PanelBase Ctor");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
            CLASSNAME, "PanelBase Ctor", traceStr);

        // Default identifier, which callers can replace through PanelID.
        _PanelID = "ComponentPanel";

        // set defaults
        this.Height = 10;
        this.Width = 10;
        this.Left = 0;
        // Dock is set after the size and position. With Fill, layout stretches the panel over the
        // parent's client area, so the 10 by 10 size only matters if Dock is later changed.
        this.Dock = DockStyle.Fill;
      }
      finally
      {
        traceStr = string.Format("{0} exited", "PanelBase Ctor");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
            CLASSNAME, "PanelBase Ctor", traceStr);
      }
    }

    #endregion

    #region Methods

    public void Display(int width, int height)
    {
      string traceStr = string.Empty;

      traceStr = string.Format("{0} entered", "Display ... Default Signature 01");
      BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
          CLASSNAME, "Display ... Default Signature 01", traceStr);

      try
      {
        int left = 0;
        DockStyle dock = DockStyle.Fill;

        // For example, Display(300, 200) becomes Display(300, 200, 0, DockStyle.Fill). The Fill
        // dock then overrides the 300 by 200 once the parent lays out.
        Display(width, height, left, dock);
      }
      finally
      {
        traceStr = string.Format("{0} exited", "Display ... Default Signature 01");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
            CLASSNAME, "Display ... Default Signature 01", traceStr);
      }
    }

    public void Display(int width, int height, int left, DockStyle dock)
    {
      string traceStr = string.Empty;

      try
      {
        traceStr = string.Format("{0} entered", "Display ... Full Signature");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
            CLASSNAME, "Display ... Full Signature", traceStr);

        this.Width = width;
        this.Height = height;
        this.Left = left;
        // Dock is applied after Width, Height and Left. With any dock style other than None, the
        // parent's layout can resize or move the panel regardless of the values just set.
        this.Dock = dock;

        // Visibility is switched on last, so the panel appears with the bounds and dock already
        // applied.
        this.Visible = true;
      }
      finally
      {
        traceStr = string.Format("{0} exited", "Display ... Full Signature");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
            CLASSNAME, "Display ... Full Signature", traceStr);
      }
    }

    /// <summary>
    /// Does no setup beyond tracing. Because it is not virtual, a subclass method with the same
    /// name hides it rather than overriding it.
    /// </summary>
    public void Initialize()
    {
      string traceStr = string.Empty;

      try
      {
        traceStr = string.Format("{0} entered", "Initialize");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Enter,
            CLASSNAME, "Initialize", traceStr);
      }
      catch (Exception exc)
      {
        traceStr = string.Format("Unable To Initialize Component Panel.\n{0}", exc.Message);
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exception,
            CLASSNAME, "Initialize", traceStr);
      }
      finally
      {
        traceStr = string.Format("{0} exited", "Initialize");
        BasePrintComponentTrace.TraceMsg(IXVEVO.CUE.Gallery.PrintTab.Tracing.GetTrace().Exit,
            CLASSNAME, "Initialize", traceStr);
      }
    }

    #endregion
  }
}
