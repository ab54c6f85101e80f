using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace IXVEVO.CUE.Windows.Forms
{
    /// <summary>
    /// Base class for all layout engines.
    /// </summary>
    [ProvideProperty("Enabled", typeof(Control))]
    public abstract class LayoutEngine : Component, IExtenderProvider
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        protected LayoutEngine() : this(null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">The container to which the layout engine is added.</param>
        protected LayoutEngine(IContainer container)
        {
            // Base for extender components that lay out the children of each container they are
            // enabled on. Adding the engine to a container makes that container dispose it along
            // with its other components.
            if ( container != null )
            {
                container.Add(this);
            }
        }

        /// <summary>
        /// Return a collection of the control that the layout engine extends.
        /// </summary>
        protected IEnumerable ContainerControls
        {
            // The keys are every control ever passed to GetEnabled or SetEnabled, whether or not
            // it is currently enabled.
            get { return this._ContainerProperties.Keys; }
        }

        /// <summary>
        /// Keyed by child control. The values are created lazily by GetItemProperties.
        /// </summary>
        private IDictionary _ItemProperties = new Hashtable();

        /// <summary>
        /// Return a collection of the controls that are children of the container control.
        /// </summary>
        protected IEnumerable ItemControls
        {
            get { return this._ItemProperties.Keys; }
        }

        /// <summary>
        /// Returns whether or not the layout engine extends the given control.
        /// </summary>
        /// <param name="container">The control to extend.</param>
        /// <returns>If the control has the layout engine enabled.</returns>
        [Category("Layout Container")]
        [DefaultValue(false)]
        [Description("When enabled, custom layout will be performed to the children of this container.")]
        public bool GetEnabled(Control container)
        {
            // A control never seen before gets fresh properties here, so the answer defaults to
            // false.
            return ((ContainerProperties) this.GetContainerProperties(container)).enabled;
        }

        /// <summary>
        /// Sets whether or not the layout engine should extend the given control.
        /// </summary>
        /// <param name="container">The control to extend.</param>
        /// <param name="value">True if the control should be extended.</param>
        public void SetEnabled(Control container, bool value)
        {
            // We save the value as the container might not allow itself to be extended 
            // by another component, in which case ToggleExtendedControl will never get called 
            // to save the preference.
            ((ContainerProperties) this.GetContainerProperties(container)).enabled = value;

            // PerformLayout applies the layout at once instead of waiting for the next resize.
            if ( value )
            {
                this.BindContainerLayout(container);
                container.PerformLayout();
            }
            else
            {
                this.UnbindContainerLayout(container);
            }
        }

        private void BindContainerLayout(Control container)
        {
            // _ListeningTo is used as a set, with null values. The check prevents subscribing the
            // Layout handler twice, which would run OnLayout twice per cycle.
            if ( container != null && !this._ListeningTo.Contains(container) )
            {
                // ensure we are only added once per control
                this._ListeningTo[container] = null;

                // Listen to future layout events
                container.Layout += new LayoutEventHandler(this.OnContainerLayout);

                // cold bind the existing controls
                this.OnBindContainer(container);
            }
        }

        private void BindControl(Control control)
        {
            // cold bind the existing controls
            this.OnBindControl(control);
        }

        /// <summary>
        /// Determine if the object can extend the given provider.
        /// </summary>
        /// <param name="control">The object to be extended.</param>
        /// <returns>If the object can be extended.</returns>
        protected virtual bool CanExtendControl(Control control)
        {
            return true;
        }

        /// <summary>
        /// Only Controls can be extended; derived classes narrow this further through
        /// CanExtendControl.
        /// </summary>
        bool IExtenderProvider.CanExtend(object target)
        {
            Control control = target as Control;
            return control != null && this.CanExtendControl(control);
        }

        private void ControlsAddedToContainer(object sender, ControlEventArgs e)
        {
            this.BindControl(e.Control);
        }

        private void ControlsRemovedFromContainer(object sender, ControlEventArgs e)
        {
            this.UnbindControl(e.Control);
        }

        /// <summary>
        /// Create the container properties.
        /// </summary>
        /// <returns></returns>
        protected virtual ContainerProperties CreateContainerProperties(Control container)
        {
            // Callers cast the result to ContainerProperties, so an override must return that type
            // or a subclass of it.
            return new ContainerProperties();
        }

        /// <summary>
        /// Create the item properties.
        /// </summary>
        /// <returns></returns>
        protected virtual ItemProperties CreateItemProperties(Control control)
        {
            // Derived engines cast GetItemProperties results to their own subclass, so an override
            // must return that subclass.
            return new ItemProperties();
        }

        /// <summary>
        /// Dispose of the component.
        /// </summary>
        /// <param name="disposing">True if we are disposing the object.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                // unbind from all containers.
                foreach (Control container in this._ListeningTo.Keys)
                {
                    this.OnUnbindContainer(container);
                    container.Layout -= new LayoutEventHandler(this.OnContainerLayout);
                }
                // Clear runs after the loop because a Hashtable cannot be modified while its keys
                // are being enumerated.
                this._ListeningTo.Clear();
            }
            base.Dispose(disposing);
        }

        private IDictionary _ContainerProperties = new Hashtable();

        /// <summary>
        /// For the given control, return the properties for the control.
        /// </summary>
        /// <remarks>
        /// This method will create a new properties object if one does not exist.
        /// </remarks>
        /// <param name="container">The control to get the properties for.</param>
        /// <returns>The properties for the control.</returns>
        protected object GetContainerProperties(Control container)
        {
            // Hashtable returns null for a missing key, which triggers lazy creation. A null
            // control throws ArgumentNullException from the Hashtable.
            object props = this._ContainerProperties[container];
            if ( props == null )
            {
                props = this.CreateContainerProperties(container);
                this._ContainerProperties[container] = props;
            }

            return props;
        }

        /// <summary>
        /// For the given control, return the item properties for the control.
        /// </summary>
        /// <remarks>
        /// This method will create a new properties object if one does not exist.
        /// </remarks>
        /// <param name="control">The control to get the properties for.</param>
        /// <returns>The properties for the control.</returns>
        protected object GetItemProperties(Control control)
        {
            object props = this._ItemProperties[control];
            if ( props == null )
            {
                props = this.CreateItemProperties(control);
                this._ItemProperties[control] = props;
            }

            return props;
        }

        /// <summary>
        /// Perform any actions I need to perform when the container has been bound for the first time.
        /// </summary>
        /// <param name="container">The container that was bound.</param>
        /// <remarks>
        /// Hook up here to listen to child events.
        /// </remarks>
        protected virtual void OnBindContainer(Control container)
        {
            // The add and remove events keep per-child bindings in step with the container, and
            // the loop below binds the children already present. Overrides must call the base to
            // keep this behaviour.
            container.ControlAdded += new ControlEventHandler(this.ControlsAddedToContainer);
            container.ControlRemoved += new ControlEventHandler(this.ControlsRemovedFromContainer);

            for (int i = 0; i < container.Controls.Count; i++)
            {
                Control child = container.Controls[i];
                this.BindControl(child);
            }
        }

        /// <summary>
        /// Perform any actions I need to perform when the control has been bound for the first time.
        /// </summary>
        /// <param name="control">The control that was bound.</param>
        protected virtual void OnBindControl(Control control)
        {
        }

        private void OnContainerLayout(object sender, LayoutEventArgs e)
        {
            // Derived OnLayout runs only for containers whose Enabled flag is set.
            if ( ((ContainerProperties) this.GetContainerProperties((Control) sender)).enabled )
            {
                this.OnLayout(sender, e);
            }
        }

        /// <summary>
        /// Perform the layout logic during a layout cycle.
        /// </summary>
        /// <param name="sender">The container that is being layed out.</param>
        /// <param name="e">The layout arguments.</param>
        protected abstract void OnLayout(Object sender, LayoutEventArgs e);

        /// <summary>
        /// Perform any actions I need to perform when the container has been unbound.
        /// </summary>
        /// <param name="container">The container that was unbound.</param>
        protected virtual void OnUnbindContainer(Control container)
        {
            // Mirrors OnBindContainer. Each existing child gets OnUnbindControl so derived engines
            // can detach their own handlers.
            container.ControlAdded -= new ControlEventHandler(this.ControlsAddedToContainer);
            container.ControlRemoved -= new ControlEventHandler(this.ControlsRemovedFromContainer);

            for (int i = 0; i < container.Controls.Count; i++)
            {
                Control child = container.Controls[i];
                this.UnbindControl(child);
            }
        }

        /// <summary>
        /// Perform any actions I need to perform when the control has been unbound.
        /// </summary>
        /// <param name="control">The control that was unbound.</param>
        protected virtual void OnUnbindControl(Control control)
        {
        }

        private void UnbindContainerLayout(Control container)
        {
            // Children are unbound first. The container is then dropped from tracking, so a later
            // SetEnabled(true) binds it again.
            if ( container != null && this._ListeningTo.Contains(container) )
            {
                // unbind the existing controls
                this.OnUnbindContainer(container);

                // stop tracking the container
                this._ListeningTo.Remove(container);

                // Stop listening to future layout events
                container.Layout -= new LayoutEventHandler(this.OnContainerLayout);
            }
        }

        private void UnbindControl(Control control)
        {
            // unbind the control
            this.OnUnbindControl(control);
        }

        /// <summary>
        /// Containers whose Layout event this engine handles; only the keys are used.
        /// </summary>
        private IDictionary _ListeningTo = new Hashtable();

        #region Nested type: ContainerProperties

        /// <summary>
        /// Container properties.
        /// </summary>
        protected class ContainerProperties
        {
            internal bool enabled;
        }

        #endregion

        #region Nested type: ItemProperties

        /// <summary>
        /// Item properties.
        /// </summary>
        protected class ItemProperties
        {}

        #endregion

    }
}
