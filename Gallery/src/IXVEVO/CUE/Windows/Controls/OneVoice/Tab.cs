/*
 * Draws a skinned tab or command button as a custom-painted control wrapped around a child label
 * that shows the caption. Setup runs in a fixed order when the handle is created and again on the
 * first runtime paint: GetColors reads skin colors, CreateLayout sets the pixel metrics for the
 * style, and SetSize fits the label and the control width to the text. Each paint goes through
 * PaintTab, which picks a Draw method by style and state. That method colors the label and calls
 * DrawTab to fill the shape around it. An owning collection can put the tab into partial mode
 * through PartialWidth and ShowPartialTab, and CalculatePartialText then trims the caption with an
 * ellipsis. Mouse clicks on the label, Enter, Space and mnemonics all end in OnClick, which
 * selects the tab through the TabState setter and its cancelable toggling events.
 */
namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using IXVEVO.CUE.Skinning.OneVoiceSkin;        
    using IXVEVO.CUE.Windows.Controls.LimitedL10N;

    /// <summary>
    /// The child label covers the area between the start and end caps, so most clicks land on it
    /// rather than on the control. OnPaint only draws the border shape and the bottom strip that
    /// show around the label.
    /// </summary>
    [DescriptionAttribute("Tab control and Command Button from OV spec")]
    public class Tab : IXVEVO.CUE.Windows.Controls.LimitedL10N.Control
    {
        /// <summary>
        /// Created in the constructor inside the components container, so Dispose releases it along
        /// with that container. UpdateTooltips registers it on both the control and the label.
        /// </summary>
        ToolTip _Tooltip = null;
 
        private System.ComponentModel.IContainer components = null;
        private IXVEVO.CUE.Windows.Controls.LimitedL10N.Label _TabLabel = null;
        /// <summary>
        /// PrimaryTab here differs from CreateLayout's fallback branch, which uses the NestedTab
        /// metrics for any unlisted style.
        /// </summary>
        private TabButtonStyleEnum _TabButtonStyle = TabButtonStyleEnum.PrimaryTab; // Set for DesignMode
        private TabStateEnum _TabState = TabStateEnum.Normal;
        private bool _MirrorRTLInBidiLanguages = false;
        private bool _OverrideDefaultMinimumWidth = false;
        /// <summary>
        /// Stays true in design mode, so every designer paint resizes the control. At run time the
        /// first paint runs the setup once and then clears it.
        /// </summary>
        private bool _Startup = true;
        private string _ToolTipText = string.Empty;
        private bool _IsOnChevronMenu = false;
        /// <summary>
        /// When true, DrawTab uses _PartialWidth instead of Width, and SetSize sizes the label from
        /// _PartialWidth.
        /// </summary>
        private bool _ShowPartialTab = false;
        /// <summary>
        /// Width applied in partial mode. The PartialWidth setter keeps it at 0 or above and at no
        /// more than the full text width plus caps and gutter.
        /// </summary>
        private int _PartialWidth = 0;
        /// <summary>
        /// Untrimmed caption. CalculatePartialText restores it before each re-trim, and the Text
        /// setter records it unless the new value ends with the ellipsis.
        /// </summary>
        private string _OriginalTabText = string.Empty;
        /// <summary>
        /// Cached pixel width of _OriginalTabText. A value of 0 makes the PartialWidth setter
        /// measure it first.
        /// </summary>
        private int _OriginalTabTextWidth = 0;
        /// <summary>
        /// Result of the last CalculatePartialText run: the trimmed caption, or the full caption
        /// when it fits.
        /// </summary>
        private string _EllipsisTabText = string.Empty;
        /// <summary>
        /// Label width the last trim was computed for. It lets CalculatePartialText skip work when
        /// the width has not changed and the text is already trimmed.
        /// </summary>
        private int _ShortWidth = 0;
        
        /// <summary>
        /// Created only while IsOnChevronMenu is true, and disposed when it is set back to false.
        /// </summary>
        private OVContextMenu _ContextMenu = null;
        
        //used for unselected tabs in collection
        private Tab _Neighbor = null;
        private Size _NeighborOffset = new Size(0,0);

        /// <summary>
        /// Any caption that ends with these characters is treated as already trimmed. A real
        /// caption ending in "..." is therefore never stored as the original by the Text setter.
        /// </summary>
        private string _Ellipsis = "...";

        /// <summary>
        /// GetColors fills only the eight colors of the current style. The other styles' colors
        /// keep their default value until TabButtonStyle changes.
        /// </summary>
        private Color _PrimaryTabBackColor;
        private Color _PrimaryTabBorderColor;
        private Color _PrimaryTabBottomLineColor;
        private Color _PrimaryTabFontForeColor;
        private Color _PrimaryTabSelectedBackColor;
        private Color _PrimaryTabSelectedBorderColor;
        private Color _PrimaryTabSelectedBottomLineColor;
        private Color _PrimaryTabSelectedFontForeColor;
        private Color _SecondaryTabBackColor;
        private Color _SecondaryTabBorderColor;
        private Color _SecondaryTabBottomLineColor;
        private Color _SecondaryTabFontForeColor;
        private Color _SecondaryTabSelectedBackColor;
        private Color _SecondaryTabSelectedBorderColor;
        private Color _SecondaryTabSelectedBottomLineColor;
        private Color _SecondaryTabSelectedFontForeColor;
        private Color _NestedTabBackColor;
        private Color _NestedTabBorderColor;
        private Color _NestedTabBottomLineColor;
        private Color _NestedTabFontForeColor;
        private Color _NestedTabSelectedBackColor;
        private Color _NestedTabSelectedBorderColor;
        private Color _NestedTabSelectedBottomLineColor;
        private Color _NestedTabSelectedFontForeColor;

        /// <summary>
        /// Set by CreateLayout and read by SetSize, SetSizeFont and DrawTab. They are all 0 until
        /// CreateLayout runs, so CreateLayout must run before SetSize.
        /// </summary>
        private int _MinWidth;
        private int _TabButtonHeight;
        private int _StartCapWidth;
        private int _EndCapWidth;
        private int _LeftBottomClippedOffset;
        private int _TopRightClippedOffset;
        private int _Gutter;
        private int _SelectedGutter;

        #region TabStateToggled event
        /// <summary>
        /// Raised after an accepted TabState change. Its args carry Selected or Unselected, taken
        /// from the new state.
        /// </summary>
        public event TabStateToggledEventHandler TabStateToggled = null;

        protected virtual void OnTabStateToggled(TabStateToggledEventArgs e)
        {
           // Invokes the delegates. 
            if ( TabStateToggled != null) 
            {
               TabStateToggled( this, e ); 
            }               
        }
        
        /// <summary>
        /// Raised before a TabState change is applied. A handler that sets Cancel on the args makes
        /// the TabState setter drop the change.
        /// </summary>
        public event TabStateToggledEventHandler TabStateToggling = null;

        protected virtual void OnTabStateToggling(TabStateToggledEventArgs e)
        {
           // Invokes the delegates. 
            if ( TabStateToggling != null) 
            {
               TabStateToggling( this, e );
               // Only traces the cancel. The caller reads e.Cancel itself and returns without
               // applying the state.
               if (e.Cancel)
               {
                   Trace.WriteLine("e.Cancel is set to true .. Make sure that TabState is not toggled");  
               } 
            }               
        }
        
        /// <summary>
        /// Raised with empty args after each accepted state change, just before TabStateToggled.
        /// </summary>
        public event RightLocationChangedEventHandler RightLocationChanged = null;

        protected virtual void OnRightLocationChanged(RightLocationChangedEventArgs e)
        {
           // Invokes the delegates. 
            if ( RightLocationChanged != null) 
            {
               RightLocationChanged( this, e ); 
            }               
        }

        #endregion              

        /// <summary>
        /// The label click forwards to BtnLabel_Click. InitializeComponent must run first so that
        /// _TabLabel and components exist.
        /// </summary>
        public Tab()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Passing components ties the tooltip's lifetime to that container, which Dispose
            // releases.
            _Tooltip = new ToolTip(this.components);
            // The label covers most of the tab, so a click on it is a click on the tab.
            _TabLabel.Click += new System.EventHandler(BtnLabel_Click);
        }

        /// <summary>
        /// In design mode this setup is skipped. OnPaint then keeps resizing on each paint while
        /// _Startup stays true.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            if (!DesignMode)
            {
                // Colors come first but do not depend on metrics. CreateLayout must come before
                // SetSize, because SetSize computes with the cap widths and height it sets.
                GetColors();

                CreateLayout();

                SetSize();

                
                
            }

        }

        /// <summary>
        /// Places the label at (18,18) as a starting point. SetSize later moves it to
        /// (_StartCapWidth, _TopRightClippedOffset - 1) once the metrics are known.
        /// </summary>
        private void InitializeComponent()
        {
            
            this.components = new System.ComponentModel.Container();
            this._TabLabel = new IXVEVO.CUE.Windows.Controls.LimitedL10N.Label();
            this.SuspendLayout();
            
            this._TabLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._TabLabel.Location = new System.Drawing.Point(18,18);
            this._TabLabel.Name = "_TabLabel";
            this._TabLabel.TabIndex = 1;
            this._TabLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(_TabLabel);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The base paint runs first. The tab shape is then drawn over the background, and the
        /// child label paints itself on top.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint(e);
            if (_Startup == true)
            {
                // Design mode returns before PaintTab, so no skin colors are read there. GetColors
                // at design time sets only two bottom-line colors.
                if (DesignMode)
                {
                    SetSize();
                    // draw something else but no text do that at run-time
                    ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Blue, ButtonBorderStyle.Outset);
                    return;
                }
                else
                {
                    // Runs the same setup sequence as OnHandleCreated. It covers the case where
                    // the first paint comes before anything else has established colors and
                    // metrics.
                    GetColors();
                    CreateLayout();
                    SetSize();

                    //set for runtime
                    _Startup = false;
                }
            }

            // Runs on every paint and sets the label colors each time, so label colors follow
            // TabState without a separate refresh step.
            PaintTab(e.Graphics);                
        }
        
        /// <summary>
        /// Fits the label between the caps, then sets the control width. For a Primary tab (caps 10
        /// and 13, height 22, clipped offsets 3 and 2), the label is 22 - 3 - 2 - 1 = 16 pixels
        /// high at (10, 2). A 115-pixel control whose label prefers 120 grows to 120 + 23 = 143.
        /// </summary>
        public void SetSize() 
        {

            try
            {
                // This first size is provisional. Each branch below assigns the label size again.
                _TabLabel.Size = new System.Drawing.Size(this.Width - (_StartCapWidth + _EndCapWidth), _TabButtonHeight - _TopRightClippedOffset - _LeftBottomClippedOffset - 1);
                // Moves the label down by one less than the top clipped offset, for example to y =
                // 2 when the offset is 3. This keeps the text clear of the stepped top edge.
                if (_TopRightClippedOffset > 1)
                {
                    _TabLabel.Location = new System.Drawing.Point(_StartCapWidth, _TopRightClippedOffset -1);
                }
                
                if (_OverrideDefaultMinimumWidth == false)
                {
                    // Partial mode ignores the text width. With PartialWidth 60 and a Primary tab,
                    // the label becomes 60 - (10 + 13 + 2) = 35 wide and the control exactly 60.
                    if (_ShowPartialTab)
                    {
                        _TabLabel.Size = new System.Drawing.Size(_PartialWidth - (_StartCapWidth + _EndCapWidth + _Gutter), _TabButtonHeight - _TopRightClippedOffset - _LeftBottomClippedOffset - 1);
                        this.Width = _TabLabel.Width + (_StartCapWidth + _EndCapWidth + _Gutter);

                    }
                    else
                    {
                        //check to see if tab was partial
                        if (_TabLabel.Text.EndsWith(_Ellipsis))
                        {
                            //restore..
                            _TabLabel.Text = _OriginalTabText;  
                        }

                        // Tab mode only grows the control, never shrinks it. A label that already
                        // fits keeps the current width, which SetSizeFont keeps at or above
                        // _MinWidth.
                        if (_TabLabel.PreferredWidth > this.Width - (_StartCapWidth + _EndCapWidth))
                        {
                            _TabLabel.Size = new System.Drawing.Size(_TabLabel.PreferredWidth, _TabButtonHeight - _TopRightClippedOffset - _LeftBottomClippedOffset - 1);
                            this.Width = _TabLabel.Width + (_StartCapWidth + _EndCapWidth);
                        }
                        else
                        {
                            _TabLabel.Size = new System.Drawing.Size(this.Width - (_StartCapWidth + _EndCapWidth ), _TabButtonHeight - _TopRightClippedOffset - _LeftBottomClippedOffset - 1);
                        }
                    }
                }
                else  //button mode
                {
                    // Button mode (OverrideMinimumWidth) keeps no minimum. The width always
                    // follows the label plus caps and gutter, so it can shrink to fit short text.
                    if (_ShowPartialTab)
                    {
                        _TabLabel.Size = new System.Drawing.Size(_PartialWidth - (_StartCapWidth + _EndCapWidth + _Gutter), _TabButtonHeight - _TopRightClippedOffset - _LeftBottomClippedOffset - 1);

                    }
                    else
                    {
                        //check to see if tab was partial
                        if (_TabLabel.Text.EndsWith(_Ellipsis))
                        {
                            //restore..
                            _TabLabel.Text = _OriginalTabText;  
                        }
                        
                        // After the original text is restored, the label takes its preferred
                        // width. A 40-pixel caption on a Primary tab gives a control width of 40 +
                        // 25 = 65.
                        _TabLabel.Size = new System.Drawing.Size(_TabLabel.PreferredWidth, _TabButtonHeight - _TopRightClippedOffset - _LeftBottomClippedOffset - 1);
                    }
                    // Runs for both button-mode branches, so in partial button mode the control
                    // width also comes out equal to _PartialWidth.
                    this.Width = _TabLabel.Width + (_StartCapWidth + _EndCapWidth + _Gutter);
                }
            }
            catch (Exception ex)
            {
                // Any failure is traced and swallowed. Sizes assigned before the exception stay in
                // place.
                Trace.WriteLine(ex.Message, "Exception in SetSize in Tab.cs should not happen");
            }
           

        }

        /// <summary>
        /// Returns the rendered width of the current label text. As a side effect it also refreshes
        /// the cached width of the original text. Adding 1 before rounding means a measured 57.3
        /// pixels becomes 58.
        /// </summary>
        private int MeasureTabTextWidth(System.Drawing.Graphics g)
        {
             // This length-based value is overwritten by the measurement two lines below.
             int textWidth = _TabLabel.Text.Length;
            System.Drawing.SizeF extents;

            extents = g.MeasureString(_TabLabel.Text, this.Font);
            textWidth = Convert.ToInt32(extents.Width + 1f);

            System.Drawing.SizeF extents2;
            extents2 = g.MeasureString(_OriginalTabText, this.Font);
            // Keeps _OriginalTabTextWidth current, so the PartialWidth setter can compare against
            // the full caption without measuring again.
            _OriginalTabTextWidth = Convert.ToInt32(extents2.Width + 1f);

            return textWidth;
        }
        
        /// <summary>
        /// Trims the caption so that it fits in fitSize.Width, ending it with the ellipsis. The
        /// first call on a tab with no recorded original only records the current text and returns
        /// without trimming.
        /// </summary>
        private void CalculatePartialText(Size fitSize)
        {
            // A caption that already ends with the ellipsis is not recorded as the original, so a
            // trimmed text is never taken as the full one.
            if (_OriginalTabText == null || _OriginalTabText == string.Empty)
            {
                if (_TabLabel.Text.EndsWith(_Ellipsis) == false)
                {
                    _OriginalTabText = _TabLabel.Text;
                }
                return;
            }
            // If the width is unchanged and the text is already trimmed, the earlier result still
            // holds, and the measuring on every paint is skipped.
            if (_ShortWidth == fitSize.Width && _TabLabel.Text.EndsWith(_Ellipsis))
            {
                return;
            }
            // Restores the full caption so each trim starts from the whole text. Without this,
            // shrinking twice would trim an already trimmed string.
            _TabLabel.Tag = this._OriginalTabText;

                _TabLabel.Text = _OriginalTabText; 
            int maxTextWidth = fitSize.Width;
            _ShortWidth = fitSize.Width;
            // The label's own graphics gives measurements in its font context. It is disposed only
            // on the non-null path below.
            Graphics g = _TabLabel.CreateGraphics();
            if (g != null)
            {
                int textWidth = this.MeasureTabTextWidth(g);
                // Trimming starts only when the full text is wider than the label. For example,
                // "Settings" in a slot that fits "Sett..." becomes "Settings...", then
                // "Setting...", "Settin..." and so on until it fits.
                if (textWidth > maxTextWidth)
                {
                    // The ellipsis is appended before the loop so every measurement includes its
                    // width. The loop then removes characters just before it.
                    _TabLabel.Text = _TabLabel.Text + _Ellipsis;

                    while ((_TabLabel.Text.Length > _Ellipsis.Length + 1) && (this.MeasureTabTextWidth(g) > maxTextWidth))
                    {
                        // Each pass drops one character from the shortened caption and measures
                        // again. The length guard stops the loop at one character before the
                        // ellipsis, so it always ends even when nothing fits in the width.
                        _TabLabel.Text = _TabLabel.Text.Remove(_TabLabel.Text.Length - _Ellipsis.Length - 1, 1);
                    }
                    // Stores the trimmed result for the collection to read back through
                    // EllipsisTabText.
                    _EllipsisTabText = _TabLabel.Text;
                    // The full caption becomes the tooltip only when none was set, so trimmed text
                    // stays readable on hover without replacing an explicit tooltip.
                    if ((_ToolTipText == null) || (_ToolTipText == string.Empty))
                    {
                        ToolTipText = _OriginalTabText;
                    }
                }
                else
                {
                    _EllipsisTabText = _TabLabel.Text;
                }
                // Disposed here, after all measurements in this call.
                g.Dispose();
            }
        }

        /// <summary>
        /// Selects one of six Draw methods by style and then by state. Disabled and any other state
        /// fall to the default case and draw as Normal, and an unlisted style draws as Nested.
        /// </summary>
        private void PaintTab(Graphics g)
        {
            
            switch( this._TabButtonStyle)
            {
                case TabButtonStyleEnum.PrimaryTab:
                    {
                        switch (this._TabState)
                        {
                            // Disabled, which OnEnabledChanged sets, lands here and is painted
                            // with the normal colors.
                            default:
                            case TabStateEnum.Normal:
                                {
                                    DrawNormalPrimaryTab(g);
                                    
                                    break;
                                }
                            case TabStateEnum.Selected:
                                {
                                    DrawSelectedPrimaryTab(g);
                                    break;
                                }
                        }
                        break;
                    }

                case TabButtonStyleEnum.SecondaryTab:
                    {
                        switch (this._TabState)
                        {
                            default:
                            case TabStateEnum.Normal:
                                {
                                    DrawNormalSecondaryTab(g);
                                    break;
                                }
                            case TabStateEnum.Selected:
                                {
                                    DrawSelectedSecondaryTab(g);
                                    break;
                                }
                        }
                        break;
                    }

                default:
                case TabButtonStyleEnum.NestedTab:
                    {
                        switch (this._TabState)
                        {
                            default:
                            case TabStateEnum.Normal:
                                {
                                    DrawNormalNestedTab(g);
                                    break;

                                }
                            case TabStateEnum.Selected:
                                {
                                    DrawSelectedNestedTab(g);
                                    break;
                                }
                        }
                        break;
                    }
            }
        }

        #region Tab button appearances

        /// <summary>
        /// Colors the label to match the fill so that it blends with the shape, then draws with the
        /// normal gutter. The finally block disposes every brush and the pen, and the empty catch
        /// discards drawing exceptions so a paint never throws from here.
        /// </summary>
        private void DrawNormalPrimaryTab(Graphics g)
        {
            _TabLabel.BackColor = _PrimaryTabBackColor;
            _TabLabel.ForeColor = _PrimaryTabFontForeColor;

            Brush brushback = null;
            Brush brushborder = null;
            Brush brushBottom = null;
            Pen pen = null;

            // All four resources start as null, so the finally block can dispose only the ones
            // actually created before an exception.
            try
            {
                brushback = new SolidBrush(_PrimaryTabBackColor);
                brushborder = new SolidBrush(_PrimaryTabBorderColor);
                brushBottom = new SolidBrush(_PrimaryTabBottomLineColor);
                pen = new Pen(brushborder);

                DrawTab(g, brushback, pen, brushBottom, this._Gutter);

            }
            catch
            {
            }
            finally
            {
                if (brushback != null)
                {
                    brushback.Dispose();
                    brushback = null;
                }
                if (brushborder != null)
                {
                    brushborder.Dispose();
                    brushborder = null;
                }
                if (brushBottom != null)
                {
                    brushBottom.Dispose();
                    brushBottom = null;
                }
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
        }


        private void DrawSelectedPrimaryTab(Graphics g)
        {
            _TabLabel.BackColor = _PrimaryTabSelectedBackColor;
            _TabLabel.ForeColor = _PrimaryTabSelectedFontForeColor;

            Brush brushback = null;
            Brush brushborder = null;
            Brush brushBottom = null;
            Pen pen = null;

            try
            {
                brushback = new SolidBrush(_PrimaryTabSelectedBackColor);
                brushborder = new SolidBrush(_PrimaryTabSelectedBorderColor);
                brushBottom = new SolidBrush(_PrimaryTabSelectedBottomLineColor);
                pen = new Pen(brushborder);

                DrawTab(g, brushback, pen, brushBottom, this._SelectedGutter);

            }
            catch
            {
            }
            finally
            {
                if (brushback != null)
                {
                    brushback.Dispose();
                    brushback = null;
                }
                if (brushborder != null)
                {
                    brushborder.Dispose();
                    brushborder = null;
                }
                if (brushBottom != null)
                {
                    brushBottom.Dispose();
                    brushBottom = null;
                }
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
        }

        /// <summary>
        /// Unlike the Primary and selected variants, the unselected Secondary and Nested tabs
        /// re-trim their text on each paint when partial mode is on.
        /// </summary>
        private void DrawNormalSecondaryTab(Graphics g)
        {
            // The current label size is the fit target, so the trim follows whatever size SetSize
            // last gave the label.
            if (this.ShowPartialTab)
            {
                CalculatePartialText(_TabLabel.Size);
            }

            _TabLabel.BackColor = _SecondaryTabBackColor;
            _TabLabel.ForeColor = _SecondaryTabFontForeColor;

            Brush brushback = null;
            Brush brushborder = null;
            Brush brushBottom = null;
            Pen pen = null;

            try
            {
                brushback = new SolidBrush(_SecondaryTabBackColor);
                brushborder = new SolidBrush(_SecondaryTabBorderColor);
                brushBottom = new SolidBrush(_SecondaryTabBottomLineColor);
                pen = new Pen(brushborder);

                DrawTab(g, brushback, pen, brushBottom, this._Gutter);

            }
            catch
            {
            }
            finally
            {
                if (brushback != null)
                {
                    brushback.Dispose();
                    brushback = null;
                }
                if (brushborder != null)
                {
                    brushborder.Dispose();
                    brushborder = null;
                }
                if (brushBottom != null)
                {
                    brushBottom.Dispose();
                    brushBottom = null;
                }
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
            
        }

        private void DrawSelectedSecondaryTab(Graphics g)
        {
            _TabLabel.BackColor = _SecondaryTabSelectedBackColor;
            _TabLabel.ForeColor = _SecondaryTabSelectedFontForeColor;

            Brush brushback = null;
            Brush brushborder = null;
            Brush brushBottom = null;
            Pen pen = null;
            
            try
            {
                brushback = new SolidBrush(_SecondaryTabSelectedBackColor);
                brushborder = new SolidBrush(_SecondaryTabSelectedBorderColor);
                brushBottom = new SolidBrush(_SecondaryTabSelectedBottomLineColor);
                pen = new Pen(brushborder);

                DrawTab(g, brushback, pen, brushBottom, this._SelectedGutter);
            }
            catch
            {
            }
           finally
            {
                if (brushback != null)
                {
                    brushback.Dispose();
                    brushback = null;
                }
                if (brushborder != null)
                {
                    brushborder.Dispose();
                    brushborder = null;
                }
                if (brushBottom != null)
                {
                    brushBottom.Dispose();
                    brushBottom = null;
                }
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
        }

        private void DrawNormalNestedTab(Graphics g)
        {
            if (this.ShowPartialTab)
            {
                CalculatePartialText(_TabLabel.Size);
            }
            _TabLabel.BackColor = _NestedTabBackColor;
            _TabLabel.ForeColor = _NestedTabFontForeColor;

            Brush brushback = null;
            Brush brushborder = null;
            Brush brushBottom = null;
            Pen pen = null;

            try
            {
                brushback = new SolidBrush(_NestedTabBackColor);
                brushborder = new SolidBrush(_NestedTabBorderColor );
                brushBottom = new SolidBrush(_NestedTabBottomLineColor);
                pen = new Pen(brushborder);
                

                DrawTab(g, brushback, pen, brushBottom, this._Gutter);
                

            }
            catch
            {

            }
            finally
            {
                if (brushback != null)
                {
                    brushback.Dispose();
                    brushback = null;
                }
                if (brushborder != null)
                {
                    brushborder.Dispose();
                    brushborder = null;
                }
                if (brushBottom != null)
                {
                    brushBottom.Dispose();
                    brushBottom = null;
                }
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
        }

        private void DrawSelectedNestedTab(Graphics g)
        {
            _TabLabel.BackColor = _NestedTabSelectedBackColor;
            _TabLabel.ForeColor = _NestedTabSelectedFontForeColor;

            Brush brushback = null;
            Brush brushborder = null;
            Brush brushBottom = null;
            Pen pen = null;

            try
            {
                brushback = new SolidBrush(_NestedTabSelectedBackColor);
                brushborder = new SolidBrush(_NestedTabSelectedBorderColor);
                brushBottom = new SolidBrush(_NestedTabSelectedBottomLineColor);
                pen = new Pen(brushborder);

                DrawTab(g, brushback, pen, brushBottom, this._SelectedGutter);


            }
            catch
            {

            }
            finally
            {
                if (brushback != null)
                {
                    brushback.Dispose();
                    brushback = null;
                }
                if (brushborder != null)
                {
                    brushborder.Dispose();
                    brushborder = null;
                }
                if (brushBottom != null)
                {
                    brushBottom.Dispose();
                    brushBottom = null;
                }
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills the tab shape in the tab's coordinate space and then draws a focus rectangle. The
        /// width is PartialWidth in partial mode, otherwise Width, minus the gutter that separates
        /// adjacent tabs. Selected tabs get a plain fill. Unselected tabs get stacked outlines that
        /// form a stepped edge.
        /// </summary>
        private void DrawTab(Graphics g, Brush brushback, Pen pen, Brush brushBottom, int gutter)
        {
            int tabWidth = this.Width;
            // In partial mode the painted area matches _PartialWidth, which SetSize also made the
            // control width.
            if (this._ShowPartialTab)
            {
                tabWidth = this._PartialWidth;
            }
            
            // Mirroring needs both the flag and RTLHelpers.IsRTLUICulture. Either alone draws the
            // left-to-right shape.
            if (this._MirrorRTLInBidiLanguages && RTLHelpers.IsRTLUICulture)
            {
                //this offsets to right ,,
                //draw offset lines to make border
                if (this._TabState != TabStateEnum.Selected)
                {
                    // The outlines step one pixel right and one pixel up per pass. The fill then
                    // starts at x = _TopRightClippedOffset and covers the right sides, so the
                    // outline edges show on the left.
                    for (int i = 0; i < this._TopRightClippedOffset; i++)
                    { 
                        g.DrawRectangle(pen, i, _LeftBottomClippedOffset - i, tabWidth -this._TopRightClippedOffset - gutter, this.Height - _LeftBottomClippedOffset);
                    }
                    
                    //solid fill
                    g.FillRectangle(brushback, _TopRightClippedOffset, 0, tabWidth - this._TopRightClippedOffset - gutter, this.Height - _LeftBottomClippedOffset);
                }
                else
                {
                    //solid fill
                    g.FillRectangle(brushback, 0, 0, tabWidth - gutter, this.Height - _LeftBottomClippedOffset);
                }

                //draw bottom
                g.FillRectangle(brushBottom, 0, this.Height - _LeftBottomClippedOffset, tabWidth - gutter, _LeftBottomClippedOffset);
            }
            else
            {
                //draw offset lines to make border
                if (this._TabState != TabStateEnum.Selected)
                {
                    // One outline per pixel of top-right offset: three for every style here.
                    for (int i = 0; i < this._TopRightClippedOffset; i++)
                    {
                        // Outlines are offset diagonally by (i, i). For a 115-wide Primary tab
                        // with gutter 2, each outline is 110 wide. The fill below covers their
                        // interiors, so their right edges at x = 110, 111 and 112 remain as the
                        // border.
                        g.DrawRectangle(pen, i, i, tabWidth - _TopRightClippedOffset - gutter, this.Height - _LeftBottomClippedOffset);
                    }
                    
                    //solid fill, all offsets
                    g.FillRectangle(brushback, 0, 0, tabWidth - _TopRightClippedOffset - gutter, this.Height - _LeftBottomClippedOffset);
                }
                else
                {
                    //solid fill
                    g.FillRectangle(brushback, 0, 0, tabWidth - gutter, this.Height - _LeftBottomClippedOffset);
                }


                //draw bottom
                g.FillRectangle(brushBottom, 0, this.Height - _LeftBottomClippedOffset, tabWidth - gutter, _LeftBottomClippedOffset);
            }

            // Focus is drawn last so it sits on top of the fill. OnGotFocus and OnLostFocus
            // invalidate the control so it appears and clears.
            if (this.Focused == true)
            {
                ControlPaint.DrawFocusRectangle(g, new Rectangle(1, 1, tabWidth - 3, this.Height - 1), this.ForeColor, this.BackColor);
                
            }
        }

        //Used for gray out of aux tabs
        protected override void OnEnabledChanged( EventArgs e )
        {
            // Call the OnEnabledChanged method of the base class, 
            //so that registered delegates receive the event. 
            base.OnEnabledChanged( e );

            // if the control is disabled, mark the tab as disabled
            // and call the button's Refresh method.
            if (!Enabled)
            {
                // Assigning the field directly skips the TabState setter, so no toggling events
                // fire. Enabling again leaves the state as Disabled until something sets TabState.
                this._TabState = TabStateEnum.Disabled;
                this.Refresh();
            }
        }

        /// <summary>
        /// Re-applies the tooltip on each hover, so a tooltip set through ToolTipText or
        /// CalculatePartialText takes effect on the next mouse entry.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter (e);
            UpdateTooltips();
        }
        
        /// <summary>
        /// Invalidating with children included makes DrawTab run again to add or remove the focus
        /// rectangle.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate(true);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate(true);
        }
        
        /// <summary>
        /// Selection goes through the TabState setter, where a TabStateToggling handler may cancel
        /// it. The base Click event is raised after the refresh either way.
        /// </summary>
        protected override void OnClick(EventArgs e) 
               {
                   this.TabState  = TabStateEnum.Selected;
                   this.Refresh();

            // The base class raises Click here, after the state has been applied or refused.
            base.OnClick (e);     
        }

        /// <summary>
        /// Enter and Space activate the tab like a click. Other keys go to the base class.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs ev)
        {
            //See also ProcessMnemonic for text/accelerator access
            // without "&" non-access

            char key = ev.KeyChar;
            switch (key)
            {
                // Enter arrives in KeyPress as a carriage return character.
                case '\r':  //CR
                    {
                        this.PerformClick();
                        break;
                    }

                case ' ':
                    {
                        this.PerformClick();
                        break;
                    }               

                default:
                    {
                        base.OnKeyPress(ev);
                        break;
                    }
            }
        }

        /// <summary>
        /// Matches charCode against the ampersand mnemonic in the label text. It returns true only
        /// when the tab can take focus and the key matches, after clicking the tab.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            
            if (this.CanFocus && this.CanSelect && IsMnemonic(charCode, _TabLabel.Text)) 
            {
                this.PerformClick();
                return true;
            }
            
            return base.ProcessMnemonic(charCode);
        }

        /// <summary>
        /// A new style needs its own colors and metrics, so both are reloaded before the repaint.
        /// Label sizing is left to later SetSize calls.
        /// </summary>
        public TabButtonStyleEnum TabButtonStyle
        {
            get { return _TabButtonStyle; }
            set 
            { 
                _TabButtonStyle = value; 
                
                // Only the new style's color fields are filled. Earlier styles' colors stay as
                // they were.
                GetColors();
                CreateLayout();

                this.Refresh();
                
            }
        }

        /// <summary>
        /// Switches between tab mode, which keeps a minimum width and only grows, and button mode,
        /// which sizes to the text. CreateLayout re-applies SetSizeFont with the new rule, and
        /// SetSize uses it on its next call.
        /// </summary>
        [CategoryAttribute("Appearance")]
        [BrowsableAttribute(true)]
        [LocalizableAttribute(false)]
        [DefaultValueAttribute(false)]
        [DescriptionAttribute("Minimum widths are dictated by OneVoice to override it and make button smaller set this to true")]
        public bool OverrideMinimumWidth
        { get { return _OverrideDefaultMinimumWidth; } set { _OverrideDefaultMinimumWidth = value; this.CreateLayout(); this.Refresh(); } }

        /// <summary>
        /// Width the collection gives an unselected tab that is shown partially. Values that would
        /// show the whole caption switch partial mode off instead of being stored.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        [DescriptionAttribute("Set partial width to use for unselected tab (used by TabCollection")]
        public int PartialWidth
        { get { return _PartialWidth; } 
            set 
            { 
                // A zero or negative value yields the smallest tab in partial mode (caps plus 4,
                // which is 27 for Primary), or 0 otherwise.
                if ((value <= 0))
                {
                    if (this.ShowPartialTab)
                    {
                        _PartialWidth = (this._StartCapWidth + 4 + this._EndCapWidth);
                    }
                    else
                    {
                        _PartialWidth = 0;
                    }
                    return;
                }

                // Measures the original text only when its width is not yet cached.
                if (_OriginalTabTextWidth == 0)
                {
                    Graphics g = _TabLabel.CreateGraphics();
                    if (g != null)
                    {
                        MeasureTabTextWidth(g);
                        g.Dispose();
                    }
                }

                // Widest useful partial width. With a 60-pixel caption on a Primary tab this is 60
                // + 10 + 13 + 2 = 85.
                int maxallowedWidth = _OriginalTabTextWidth + _StartCapWidth + _EndCapWidth + this._Gutter;
                // Asking for 90 in that example turns partial mode off and keeps the old
                // _PartialWidth, while 70 is stored. An unmeasured or empty caption (width 0)
                // skips this check.
                if ((_OriginalTabTextWidth > 0) && (value > maxallowedWidth))
                {
                    this.ShowPartialTab = false;
                    return;
                }

                _PartialWidth = value;
                
            }
        }

        /// <summary>
        /// Changing state raises TabStateToggling first. If it is cancelled, the setter returns
        /// with no refresh. Otherwise it stores the value and raises RightLocationChanged and then
        /// TabStateToggled. Assigning the current value only refreshes.
        /// </summary>
        [CategoryAttribute("Appearance")]
        [BrowsableAttribute(true)]
        [LocalizableAttribute(false)]
        
        [DescriptionAttribute("Set Selected Tab. See OOV Spec for when to use default button")]
        [DefaultValueAttribute(false)]
        
        public TabStateEnum TabState
        {
            get 
            {
                return _TabState;
            }
            set
            {
                // Only a real change that was not cancelled raises the after-change events.
                bool notifyVisibleChange = false;
                if (value != _TabState)
                {
                    TabStateToggledEventArgs myEvent = new TabStateToggledEventArgs();
                    // The pending event says Unselecting when leaving Selected and Selecting for
                    // any other move, including moves between Normal and Disabled.
                    myEvent.newState = ((_TabState == TabStateEnum.Selected) ? TabEventStateEnum.Unselecting : TabEventStateEnum.Selecting);
                    OnTabStateToggling(myEvent);
                    // Handlers get the args object after invocation, so a Cancel set by any
                    // subscriber stops the change here.
                    if (myEvent.Cancel)
                    {
                        return; //ignore change
                    }
                    notifyVisibleChange = true;

                }

                // The new state is stored before the after-change events, so handlers of those
                // events read the new TabState.
                _TabState = value;
                if (notifyVisibleChange)
                {
                    RightLocationChangedEventArgs myEvent = new RightLocationChangedEventArgs();
                    OnRightLocationChanged(myEvent);
                    
                    TabStateToggledEventArgs te = new TabStateToggledEventArgs();
                    // The final event reports the state that was reached: Selected, or Unselected
                    // for every other state.
                    te.newState = ((_TabState == TabStateEnum.Selected) ? TabEventStateEnum.Selected : TabEventStateEnum.Unselected);
                    OnTabStateToggled(te);
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Resizes right away, so the control width follows _PartialWidth as soon as partial mode
        /// turns on, or returns to the text width when it turns off.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizableAttribute(false)]
        [BrowsableAttribute(false)]
        [DescriptionAttribute("Set item to be on Chevron Menu (used by TabCollection")]
        public bool ShowPartialTab
        {
            get { return _ShowPartialTab; }
            set
            {
                _ShowPartialTab = value;
                this.SetSize();
                this.Refresh();
                
            }
        }

        /// <summary>
        /// Filled by CalculatePartialText. This setter only stores the value, and the label text is
        /// not changed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public string EllipsisTabText
        {
            get { return _EllipsisTabText; }
            set { _EllipsisTabText = value; }
        }

        /// <summary>
        /// Setting this changes the text that CalculatePartialText restores and trims, and the
        /// width reference the PartialWidth setter measures.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public string OriginalTabText
        {
            get { return _OriginalTabText; }
            set { _OriginalTabText = value; }
        }

        /// <summary>
        /// Each assignment of true adds the current Text as another menu item, creating the menu
        /// first if needed. False clears and disposes the menu.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        [DescriptionAttribute("Set item to be on Chevron Menu (used by TabCollection")]
        public bool IsOnChevronMenu
        {
            get { return _IsOnChevronMenu; }
            set
            {
                _IsOnChevronMenu = value;
                if (_IsOnChevronMenu == true)
                {
                    if (_ContextMenu == null)
                    {
                        _ContextMenu = new OVContextMenu();
                    }

                    // The item takes the caption as it is now, so it is trimmed if partial mode
                    // has already shortened it.
                    _ContextMenu.MenuItems.Add(this.Text);
                }
                else
                {
                    // Releases the menu so that ChevronMenu reads null again until the tab returns
                    // to the chevron menu.
                    if (_ContextMenu != null)
                    {
                        _ContextMenu.MenuItems.Clear();
                        _ContextMenu.Dispose();
                        _ContextMenu = null;
                    }
                }

            }
        }
        
          
        /// <summary>
        /// Read-only view of the menu that IsOnChevronMenu manages. It is null while the tab is not
        /// on the chevron menu.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        [DescriptionAttribute("Set item to be on Chevron Menu (used by TabCollection")]
        public OVContextMenu ChevronMenu
        {
            get { return _ContextMenu; }
           
        }

        /// <summary>
        /// The caption lives only in the child label. A null or empty value is stored there but
        /// triggers no layout and leaves the recorded original text unchanged.
        /// </summary>
        [DescriptionAttribute("Text for button")]
        [DefaultValueAttribute(null)]
        [LocalizableAttribute(true)]
        [BrowsableAttribute(true)]
        [CategoryAttribute("Appearance")]
        public override string Text
        {
            get
            {
                return _TabLabel.Text;
            }
            set
            {
                // Stored before the checks below, so the label always shows the value assigned.
                _TabLabel.Text = value;
 
                // Text might contain null string which causes null ref. issues in streaming
                if ((value != null) && (value != String.Empty))
                {
                    // Before a handle exists, layout is left to OnHandleCreated. CreateLayout here
                    // re-applies the minimum width and height, and the label itself is not
                    // resized.
                    if (IsHandleCreated)
                    {
                        CreateLayout();
                        Refresh();
                    }
                    // Text that ends with the ellipsis is treated as a trimmed result and not
                    // recorded as the full caption.
                    if (value.EndsWith(_Ellipsis) == false)
                    {
                        _OriginalTabText = value;
                    }
                }
                
            }
        }

 
        /// <summary>
        /// Read by UpdateTooltips on mouse entry. Once a non-empty text has been applied, a
        /// different non-empty value is not registered until an empty value resets the flag.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(false)]
        [LocalizableAttribute(false)]
        public String ToolTipText
        {
            get { return _ToolTipText; }
            set 
            {
                _ToolTipText = value;  
            }
        }


        /// <summary>
        /// Only DrawTab reads this, and only together with RTLHelpers.IsRTLUICulture.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizableAttribute(false)]
        public bool MirrorRTLInBidiLanguages
        {
            get{return _MirrorRTLInBidiLanguages;}
            set
            {
                _MirrorRTLInBidiLanguages = value;
            }
        }
        
        #region user code private functions

        #region "internal use properties for collection to handle neighbor logic"

        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizableAttribute(false)]
        public Tab PreviousNeighbor
        {
            get { return _Neighbor; }
            set { _Neighbor = value; }
        }
        
        [BrowsableAttribute(true)]
        [CategoryAttribute("Layout")]
        [DescriptionAttribute("Additional offset between this control and _Neighbor below")]
        [DefaultValueAttribute(0)]
        public Size PreviousNeighborOffset
        {
            get { return _NeighborOffset; }
            set { _NeighborOffset = value; }
        }

        #endregion

        /// <summary>
        /// Routes through the label's click handler into OnClick, so Enter, Space, mnemonics and
        /// label clicks all select the tab the same way.
        /// </summary>
        public void PerformClick()
        {
            BtnLabel_Click(this._TabLabel, System.EventArgs.Empty);
        }

        #endregion

        #region tabstate abstractions
        /// <summary>
        /// Lets outside code raise TabStateToggling with its own args and read Cancel afterward,
        /// without changing the state.
        /// </summary>
        public void ClientTabStateToggling(TabStateToggledEventArgs e )
        {
            OnTabStateToggling(e);
        }
        #endregion

        #region get colors from skin

        /// <summary>
        /// Loads the unselected and selected colors for the current style from the skin. Primary
        /// and Secondary use a white bottom line when unselected and the skin's "Grey1" when
        /// selected. Nested uses the reverse.
        /// </summary>
        private void GetColors()
        {
            // The designer gets only two fixed bottom-line colors. The designer paint path in
            // OnPaint draws a plain border and does not use the rest.
            if (DesignMode)
            {
                this._PrimaryTabBottomLineColor = Color.White;
                this._PrimaryTabSelectedBottomLineColor = Color.Gray;

                return;
            }

            switch( _TabButtonStyle)
            {
                case TabButtonStyleEnum.PrimaryTab:
                    {
                        Skin.GetPrimaryTabColors(OVTabStates.UnSelected, out this._PrimaryTabBackColor, out this._PrimaryTabFontForeColor, out this._PrimaryTabBorderColor);
                        this._PrimaryTabBottomLineColor = Color.White;

                        Skin.GetPrimaryTabColors(OVTabStates.Selected, out this._PrimaryTabSelectedBackColor, out this._PrimaryTabSelectedFontForeColor, out this._PrimaryTabSelectedBorderColor);
                        // Each case returns, so only one style's fields are written per call.
                        this._PrimaryTabSelectedBottomLineColor = Skin.GetColor("Grey1");

                        return;
                    }
                case TabButtonStyleEnum.SecondaryTab:
                    {
                        Skin.GetSecondaryTabColors(OVTabStates.UnSelected, out this._SecondaryTabBackColor, out this._SecondaryTabFontForeColor, out this._SecondaryTabBorderColor);
                        this._SecondaryTabBottomLineColor = Color.White;

                        Skin.GetSecondaryTabColors(OVTabStates.Selected, out this._SecondaryTabSelectedBackColor, out this._SecondaryTabSelectedFontForeColor, out this._SecondaryTabSelectedBorderColor);
                        this._SecondaryTabSelectedBottomLineColor = Skin.GetColor("Grey1");

                        return;
                    }
                // Nested tabs swap the bottom-line choice of the other styles: "Grey1" when
                // unselected, white when selected.
                case TabButtonStyleEnum.NestedTab:
                    {
                        Skin.GetNestedTabColors(OVTabStates.UnSelected, out this._NestedTabBackColor, out this._NestedTabFontForeColor, out this._NestedTabBorderColor);
                        this._NestedTabBottomLineColor = Skin.GetColor("Grey1");

                        Skin.GetNestedTabColors(OVTabStates.Selected, out this._NestedTabSelectedBackColor, out this._NestedTabSelectedFontForeColor, out this._NestedTabSelectedBorderColor);
                        this._NestedTabSelectedBottomLineColor = Color.White;

                        return;
                               
                    }
            }
        

          
        }
        #endregion

        #region "OV button render functions

        /// <summary>
        /// Enforces the style's minimum width unless OverrideMinimumWidth is set, and fixes the
        /// height to the style's tab height, for example 22 for Primary.
        /// </summary>
        private void SetSizeFont()
        {
            
            // Make sure the control is big enough for the text.
            if ((_OverrideDefaultMinimumWidth == false) && (this.Width < _MinWidth))
            {
                this.Width = _MinWidth;
            }
            
            _TabLabel.TextAlign = ContentAlignment.MiddleCenter;
            // The height is reset on each layout, so a height set by the designer is replaced by
            // the style's value.
            this.Height = _TabButtonHeight;
        }
        
        
        /// <summary>
        /// Sets the pixel metrics for the current style, then applies minimum width and height.
        /// Secondary and Nested share the same numbers, and any other style value gets them as
        /// well.
        /// </summary>
        private void CreateLayout()
        {
            //since we do not load button style from SaveStreaming, reload it so that the initial look is dictated by Designer
            switch (_TabButtonStyle)
            {
                case TabButtonStyleEnum.PrimaryTab:
                    {
                        // Primary tabs are larger: at least 115 wide, 22 high, with caps of 10 and
                        // 13 pixels around the label.
                        _MinWidth = 115;
                        _TabButtonHeight = 22;
                        _StartCapWidth = 10;
                        _EndCapWidth = 13;
                        _LeftBottomClippedOffset = 2;
                        _TopRightClippedOffset = 3;
                        _Gutter = 2;
                        _SelectedGutter = 3;
                        
                        break;
                    }
                case TabButtonStyleEnum.SecondaryTab:
                    {
                        _MinWidth = 85;
                        _TabButtonHeight = 20;
                        _StartCapWidth = 5;
                        _EndCapWidth = 8;
                        _LeftBottomClippedOffset = 2;
                        _TopRightClippedOffset = 3;
                        _Gutter = 2;
                        _SelectedGutter = 3;
                        
                        break;
                    }
                default:
                case TabButtonStyleEnum.NestedTab:
                    {
                        _MinWidth = 85;
                        _TabButtonHeight = 20;
                        _StartCapWidth = 5;
                        _EndCapWidth = 8;
                        _LeftBottomClippedOffset = 2;
                        _TopRightClippedOffset = 3;
                        _Gutter = 2;
                        _SelectedGutter = 3;
                        
                        break;
                    }
                    
            }
            
                // Runs after the metrics are set, because it reads _MinWidth and _TabButtonHeight.
                this.SetSizeFont();
             
        }


        #endregion

        /// <summary>
        /// The components container owns the tooltip created in the constructor, so disposing it
        /// releases that tooltip.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region BtnLabel event handlers
        
        /// <summary>
        /// Forwards label clicks and PerformClick into OnClick with the original event args.
        /// </summary>
        private void BtnLabel_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
            
        }
        #endregion
        
        private bool _SetOnce = false;
        
        /// <summary>
        /// Registers the tooltip text on both the control and the label, because the label covers
        /// most of the tab and would otherwise hide the control's tooltip. An empty text clears
        /// both and allows the next non-empty text to be applied.
        /// </summary>
        private void UpdateTooltips()
        {
            //These tooltips use the default behavior only.
            
            if ((_ToolTipText != null) && (_ToolTipText != string.Empty))
            {
                // With the flag set, later hovers skip SetToolTip and keep the text already
                // registered.
                if (_SetOnce == false)
                {
                        _Tooltip.SetToolTip(this._TabLabel, this._ToolTipText);

                        _Tooltip.SetToolTip(this, this._ToolTipText);

                        _Tooltip.Active = true;

                        _SetOnce = true;
                }
            }
            else
            {
                // Clearing both targets and the flag lets the next mouse entry apply a new
                // non-empty tooltip.
                _Tooltip.SetToolTip(this._TabLabel, string.Empty);
                _Tooltip.SetToolTip(this, string.Empty);

                _SetOnce = false;
            }
        }
    }
}
