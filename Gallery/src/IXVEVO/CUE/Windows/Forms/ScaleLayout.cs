using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Security.Permissions;

namespace IXVEVO.CUE.Windows.Forms
{
    /// <summary>
    /// Scale layout engine.  
    /// </summary>
    /// <remarks>
    /// Any control in a scale container can be scaled with respect to the parent by setting Scale to true.
    /// </remarks>
    [ProvideProperty("Scale", typeof(Control))]
    public sealed class ScaleLayout : LayoutEngine, ISupportInitialize
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public ScaleLayout()
        {
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public ScaleLayout(IContainer container) : base(container)
        {
        }

        /// <summary>
        /// Returns whether or not the control should scale with the container.
        /// </summary>
        /// <param name="control">The control to extend.</param>
        /// <returns>If the control is scaled.</returns>
        [Category("Layout Item")]
        [DefaultValue(false)]
        public bool GetScale(Control control)
        {
            // Defaults to false for a control that was never set.
            return ((ScaleItemProperties) this.GetItemProperties(control)).scale;
        }

        /// <summary>
        /// True between ISupportInitialize.BeginInit and EndInit. Designer code sets many
        /// properties in that window, so layout and ratio updates are skipped until EndInit
        /// rebuilds everything once.
        /// </summary>
        private bool _Initializing = false;

        /// <summary>
        /// Set while this engine moves children itself, so the resulting LocationChanged and
        /// SizeChanged events do not recompute the ratios from rounded bounds.
        /// </summary>
        private bool _InLayout = false;

        /// <summary>
        /// Maps each container to a table of child to ScaleInfo. Ratios are captured when computed
        /// and reused on every later layout.
        /// </summary>
        private IDictionary containerSizes = new Hashtable();

        /// <summary>
        /// Sets whether or not the control should scale with the container.
        /// </summary>
        /// <param name="control">The control to extend.</param>
        /// <param name="value">True if the control should be scaled.</param>
        public void SetScale(Control control, bool value)
        {
            ((ScaleItemProperties) this.GetItemProperties(control)).scale = value;
            // A control that is not yet in a container has no ratios to update, so the flag is
            // only stored.
            if ( control.Parent != null )
            {
                if ( value )
                {
                    this.UpdateLayout(control.Parent);
                }
                else
                {
                    // Dropping the entry stops OnLayout from moving this control. A later rebuild
                    // adds it back as inactive.
                    this.GetControlSizes(control.Parent).Remove(control);
                }
            }
        }

        /// <summary>
        /// Create the item properties.
        /// </summary>
        /// <returns></returns>
        protected override ItemProperties CreateItemProperties(Control control)
        {
            return new ScaleItemProperties();
        }

        /// <summary>
        /// A child moved or resized by something other than this engine becomes the new reference,
        /// and the ratios for the whole parent are recalculated from current positions.
        /// </summary>
        private void ControlBoundsChanged(object sender, System.EventArgs e)
        {
            if ( !this._InLayout )
            {
                this.UpdateLayout(((Control) sender).Parent);
            }
        }

        private IDictionary GetControlSizes(Control container)
        {
            IDictionary controlSizes = (IDictionary) this.containerSizes[container];
            if ( controlSizes == null )
            {
                controlSizes = new Hashtable();
                this.containerSizes[container] = controlSizes;
            }
            return controlSizes;
        }

        /// <summary>
        /// Perform any additional binding to the controls.
        /// </summary>
        /// <param name="control">The control to bind to.</param>
        protected override void OnBindControl(Control control)
        {
            // Hook the bounds changed events so we know when they
            // change so we can update the ratios.
            control.LocationChanged += new EventHandler(this.ControlBoundsChanged);
            control.SizeChanged += new EventHandler(this.ControlBoundsChanged);
            base.OnBindControl(control);
        }

        /// <summary>
        /// Perform the layout logic during a layout cycle.
        /// </summary>
        /// <param name="sender">The container that is being layed out.</param>
        /// <param name="e">The layout arguments.</param>
        protected override void OnLayout(Object sender, LayoutEventArgs e)
        {
            if ( this._Initializing )
            {
                return;
            }

            Control container = (Control) sender;
            IDictionary controlSizes = this.GetControlSizes(container);


            // In the layout logic, we are only concerned when the 
            // "Bounds" property has changed so we can update the 
            // ScaleInfo to reflect the new positions and sizes.
            if ( e.AffectedControl != null && e.AffectedControl != container && e.AffectedProperty != null )
            {
                if ( e.AffectedProperty.Equals("Bounds") )
                {
                    this.UpdateLayout(container);
                }
            }
            else
            {
                // The number of controls isn't the same as the number of 
                // ScaleInfos, so the ratios must be recalculated.
                if ( controlSizes.Count != container.Controls.Count )
                {
                    this.UpdateLayout(container);
                }
            }

            this._InLayout = true;

            try
            {
                // Move all the controls relative to their new sizes.
                foreach (DictionaryEntry entry in controlSizes)
                {
                    ((ScaleInfo) entry.Value).SetBounds((Control) entry.Key, container);
                }
            }
            finally
            {
                this._InLayout = false;
            }
        }

        /// <summary>
        /// Perform any additional unbinding to the controls.
        /// </summary>
        /// <param name="control">The control to unbind from.</param>
        protected override void OnUnbindControl(Control control)
        {
            control.LocationChanged -= new EventHandler(this.ControlBoundsChanged);
            control.SizeChanged -= new EventHandler(this.ControlBoundsChanged);
            base.OnUnbindControl(control);
        }

        /// <summary>
        /// Forces the ratios of all scaled controls to be recalculated.
        /// </summary>
        public void UpdateLayout()
        {
            if ( this._Initializing )
            {
                return;
            }

            foreach (Control control in this.ContainerControls)
            {
                this.UpdateLayout(control);
            }
        }

        // Update the calculations for all controls in the given
        // container.
        private void UpdateLayout(Control container)
        {
            if ( this._Initializing )
            {
                return;
            }

            IDictionary controlSizes = this.GetControlSizes(container);

            // Rebuilt from scratch. Every child gets an entry, scaled or not, so the count check
            // in OnLayout compares equal sizes.
            controlSizes.Clear();

            int childCount = container.Controls.Count;
            for (int i = 0; i < childCount; i++)
            {
                Control child = container.Controls[i];
                controlSizes[child] = new ScaleInfo(child, container, ((ScaleItemProperties) this.GetItemProperties(child)).scale);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            this._Initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            this._Initializing = false;
            // Ratios are taken from the positions the designer code set, once initialization has
            // finished.
            this.UpdateLayout();
        }

        #region Nested type: ScaleInfo

        /// <summary>
        /// Stores each edge of a child as a fraction of the container's client size. SetBounds
        /// replays those fractions, so margins grow and shrink in proportion.
        /// </summary>
        private class ScaleInfo
        {
            public ScaleInfo(Control child, Control container, bool active)
            {
                Rectangle rect = container.ClientRectangle;

                // This is float division: a zero client width or height gives infinite or NaN
                // ratios rather than an exception.
                this.leftRatio = (float) child.Left / (float) rect.Width;
                this.topRatio = (float) child.Top / (float) rect.Height;
                this.rightRatio = (float) (rect.Width - child.Right) / (float) rect.Width;
                this.bottomRatio = (float) (rect.Height - child.Bottom) / (float) rect.Height;

                this.active = active;
            }

            public void SetBounds(Control child, Control container)
            {
                if ( this.active )
                {
                    Rectangle rect = container.ClientRectangle;

                    // Example: a client width of 200 with child Left 20 and Right 120 gives
                    // leftRatio 0.1 and rightRatio 0.4. At width 400, left = 40 and width =
                    // round(400 - 160) - 40 = 200.
                    int left = (int) Math.Round(this.leftRatio * rect.Width);
                    int top = (int) Math.Round(this.topRatio * rect.Height);
                    int width = (int) Math.Round(rect.Width - this.rightRatio * rect.Width) - left;
                    int height = (int) Math.Round(rect.Height - this.bottomRatio * rect.Height) - top;

                    child.SetBounds(left, top, width, height);
                }
            }

            public override string ToString()
            {
                return String.Format(CultureInfo.InvariantCulture, "{{{0}, {1}, {2}, {3}}}", this.leftRatio, this.topRatio, this.rightRatio, this.bottomRatio);
            }

            private float leftRatio;
            private float topRatio;
            private float rightRatio;
            private float bottomRatio;

            private bool active; //whether or not the control should be placed in accordance with the layout
        }

        #endregion

        #region Nested type: ScaleItemProperties

        private class ScaleItemProperties : ItemProperties
        {
            internal bool scale;
        }

        #endregion
    }
}
