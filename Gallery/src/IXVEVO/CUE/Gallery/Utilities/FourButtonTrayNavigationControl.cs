using System;
using System.ComponentModel;
using System.Windows.Forms;

using IXVEVO.CUE.Gallery.Framework.Tray;
using IXVEVO.CUE.Utilities.Events;
using IXVEVO.CUE.Windows.Controls.OneVoice;

namespace IXVEVO.CUE.Gallery.Utilities
{
	/// <summary>
	/// Summary description for FourButtonTrayNavigationControl.
	/// </summary>
	public class FourButtonTrayNavigationControl : FourButtonNavigationControl
	{
		#region Constructor and Destructor
		public FourButtonTrayNavigationControl() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Tooltips appear after 100 ms instead of the default delay.
			_ToolTip.InitialDelay = 100;
		}// Public constructor

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}// Destructor
		#endregion Constructor and Destructor

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}// InitializeComponent
		#endregion Component Designer generated code

		#region Events
		public event EventHandler CountChanged;
		#endregion Events

		#region Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Localizable(false)]
		[Browsable(false)]
		public ItemTray Tray
		{
			get
			{
				return _Tray;
			}
			set
			{
				// Handlers are moved from the old tray to the new one so only one tray ever drives
				// this control, and setting the same tray twice does not subscribe twice.
				if(_Tray != value)
				{
					if (_Tray != null)
					{
						_Tray.ItemAdded			-= new ItemTray.TrayItemHandler(_Tray_ItemAdded);
						_Tray.ItemsDeleted		-= new System.EventHandler(this._Tray_ItemsDeleted);
						_Tray.ItemsRemoved		-= new System.EventHandler(this._Tray_ItemsRemoved);
						_Tray.ItemsReordered	-= new System.EventHandler(this._Tray_ItemsReordered);
						_Tray.AllItemsRemoved	-= new System.EventHandler(this._Tray_AllItemsRemoved);
						_Tray.NewItemSelected	-= new ItemTray.TrayItemHandler(this._Tray_NewItemSelected);
					}
					_Tray = value;
					if (_Tray != null)
					{
						_Tray.ItemAdded			+= new ItemTray.TrayItemHandler(_Tray_ItemAdded);
						_Tray.ItemsDeleted		+= new System.EventHandler(this._Tray_ItemsDeleted);
						_Tray.ItemsRemoved		+= new System.EventHandler(this._Tray_ItemsRemoved);
						_Tray.ItemsReordered	+= new System.EventHandler(this._Tray_ItemsReordered);
						_Tray.AllItemsRemoved	+= new System.EventHandler(this._Tray_AllItemsRemoved);
						_Tray.NewItemSelected	+= new ItemTray.TrayItemHandler(this._Tray_NewItemSelected);
						// Update the UI
						UpdateUI();
					}
				}
			}// set
		}// Tray
		#endregion Properties

		#region Member fields
		private ItemTray _Tray = null;
		private System.ComponentModel.IContainer components = null;
		private bool _UpdateUI = true;
		#endregion Member fields

		#region Event Handlers
		// Update UI when anything is added to the ItemTray
		private void _Tray_ItemAdded(object sender, ItemTray.TrayEventArgs e)
		{
			OnCountChanged();
		}// _Tray_ItemAdded

		// Update UI when anything is deleted from the ItemTray
		private void _Tray_ItemsDeleted(object sender, System.EventArgs e)
		{
			OnCountChanged();
		}// _Tray_ItemsDeleted

		// Update UI when anything is removed from the ItemTray
		private void _Tray_ItemsRemoved(object sender, System.EventArgs e)
		{
			OnCountChanged();
		}// _Tray_ItemsRemoved

		// Update UI when all items are removed from the ItemTray
		private void _Tray_AllItemsRemoved(object sender, System.EventArgs e)
		{
			OnCountChanged();
		}// _Tray_AllItemsRemoved

		// Update UI when something changes the ItemTray
		private void _Tray_ItemsReordered(object sender, System.EventArgs e)
		{
			UpdateUI();
		}// _Tray_ItemsReordered

		// Update UI when something changes the ItemTray
		private void _Tray_NewItemSelected(object sender, ItemTray.TrayEventArgs e)
		{
			UpdateUI();
		}// _Tray_NewItemSelected

		/// <summary>
		/// Refreshes the display and raises CountChanged only while a tray is attached.
		/// </summary>
		protected virtual void OnCountChanged()
		{
			if (_Tray != null)
			{
				UpdateUI();
				if (null != CountChanged)
				{
					EventArgs ea = EventArgs.Empty;
					CountChanged(this, ea);
				}
			}
		}// OnCountChanged

		protected override void OnNavigationRequested(NavigationRequest request, int position)
		{
			base.OnNavigationRequested(request, position);
		
			if(_Tray != null)
			{
				// SelectItem raises NewItemSelected, which would call UpdateUI in the middle of
				// the change; the flag suppresses that so the display is refreshed once
				// afterwards.
				_UpdateUI = false;
				_Tray.SelectItem(position);
				_UpdateUI = true;
				UpdateUI();
			}
		}// OnNavigationRequested

		// Update the UI given current state of the ItemTray
		private void UpdateUI()
		{
			// Before the handle exists nothing is updated; the Tray setter's refresh is also
			// skipped then, so the display waits for the next tray event.
			if (this.IsHandleCreated)  //Don't tinker till we are loaded - saves getting an exception later.
			{
				if(_Tray != null && _UpdateUI)
				{
					this.CurrentIndex = _Tray.CurrentPosition;
					this.Total = _Tray.Count;
				}
			}
		}// UpdateUI
		#endregion
	}
}
