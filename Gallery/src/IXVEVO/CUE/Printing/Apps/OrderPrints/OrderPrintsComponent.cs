/*
 * Implements a print-framework plug-in that, when loaded, shows an order-prints dialog and then
 * hands the user over to an online-service tab. The framework is expected to call ActivateWorkArea
 * before Load, since Load depends on the IPrintFramework2 reference stored there. Load asks
 * GetOnlineServiceClassInfo for service class 10, shows OrderPrintsForm, records a usage count and
 * switches tabs on OK. The do-not-show-this-dialog choice lives in a static OrderPrintStateData
 * shared by all instances, and is kept in step by the constructor, by the dialog result in Load
 * and by the framework's SetDoNotShowDialogsFlag event. Resource lookups from the framework are
 * forwarded to the Resources instance built in the constructor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using IXVEVO.CUE.Printing.Apps.PrintFrameworkInterfaces;
using IXVEVO.CUE.Printing.Apps.BasePrintComponent;
using IXVEVO.CUE.Printing.Subsystem;
using IXVEVO.CUE.Printing.Subsystem.PrintResources;
using IXVEVO.CUE.Windows;
using IXVEVO.CUE.Windows.Controls.OneVoice;
using IXVEVO.CUE.Utilities.PlugInUtilities;

using IXVEVO.InstantShare;
using IXVEVO.CUE.Gallery.PrintTab;
using Resources = IXVEVO.CUE.Printing.Subsystem.PrintResources.Resources;

namespace IXVEVO.CUE.Printing.Apps.OrderPrints
{
    public class OrderPrintsComponent : IPrintComponent, IDynamicResources
    {
        private const string CLASSNAME = "OrderPrintsComponent";

        private Resources _Resources;
        private IPrintFramework2 _IPrintFramework2;
        private IPrintFxTray _IPrintFxTray;
        private PrintTray _PrintTray;


        private bool _DoNotShowDialogsFlag = false; // control whether "Do Not show this dialog box again"
        private bool _DoNotShowResetRegFlag = false; // control whether a registration has already been done
        private OrderPrintsForm _OrderPrintsForm = null;
        /// <summary>
        /// Static, so it is loaded once and shared by every instance; if PrintStateInstance returns
        /// null it stays null and the flag lives only in the per-instance field.
        /// </summary>
        private static OrderPrintStateData _OrderPrintState = null;
        private InstantShareServerAPI _InstantShareServerAPI = null;

        public static readonly string ORDER_PRINT_STATE_DATA_FILENAME = "OrderPrintStateData.dat";

        public OrderPrintsComponent()
        {            
            // Only the first instance loads the state; later instances reuse it, but each one
            // still re-reads the flag and registers the state again with PrintTab under the same
            // key.
            if (_OrderPrintState == null)
            {
                _OrderPrintState = OrderPrintStateData.PrintStateInstance();
            }
            if (_OrderPrintState != null)
            {
                _DoNotShowDialogsFlag = _OrderPrintState.DoNotShowBuyPrintsFromHPDialog;
                PrintTab.SetPrintState("orderprintstate", _OrderPrintState);
            }

            _Resources = new Resources();
        }
        public void ActivateWorkArea(IPrintFramework framework,
                                     Panel workArea)
        {
            // The cast gives null for a framework without IPrintFramework2, and it runs on every
            // activation, so such a call clears the reference and Load then reports that no
            // service is available.
            _IPrintFramework2 = framework as IPrintFramework2;

            // The registration flag limits this subscription to once per instance, so repeated
            // activations don't attach duplicate handlers.
            if (_IPrintFramework2 != null && !_DoNotShowResetRegFlag)
            {
                _IPrintFramework2.SetDoNotShowDialogsFlag += new SetDoNotShowDialogsFlagEventHandler(_IPrintFramework2_SetDoNotShowDialogsFlag);
                _DoNotShowResetRegFlag = true;
            }
        }
        public void DeactivateWorkArea()
        {
        }
        public virtual void Load(string plugInData)
        {        
            // local declarations
            string strMessage = String.Empty;

			try
			{
                DialogResult dlgResult = DialogResult.Cancel;
                ServiceClassInfo serviceClassInfo = null;
                bool bServiceFound = true;

                if (_IPrintFramework2 != null)
                {
                    // A null result covers both an unknown service class and a failed lookup,
                    // because GetOnlineServiceClassInfo swallows exceptions; either case takes the
                    // else branch below.
                    serviceClassInfo = GetOnlineServiceClassInfo(10);
                    if (serviceClassInfo != null && _IPrintFramework2.IsTabAvailable("HPInstantShare"))
                    {
                        // The form is created on first use and reused by later loads of this
                        // instance.
                        if (_OrderPrintsForm == null)
                        {
                            _OrderPrintsForm = new OrderPrintsForm();
                        }
                        // The flag is passed by ref so the form can change it, and it is copied
                        // into the shared state right after so other instances see the choice.
                        dlgResult = _OrderPrintsForm.ShowDialog(ref _DoNotShowDialogsFlag, serviceClassInfo);
                        if (_OrderPrintState != null)
                        {
                            _OrderPrintState.DoNotShowBuyPrintsFromHPDialog = _DoNotShowDialogsFlag;
                        }

                        if (dlgResult == DialogResult.OK)
                        {
                            ImagesPrintedData imgPrintedData;

                            // For Usage metric.
                            imgPrintedData = new ImagesPrintedData(PrintComponentID.BUY_PRINTS_FROM_HP, 0, null);
			                PrintComponentCounter.ImagesPrinted(imgPrintedData);

                            string[] navParams;

                            // Activates the share tab and passes it the same service class, e.g.
                            // "serviceClassType=10".
                            navParams = new string[]
                            { 
                                        "/activate", "HPInstantShare",
                                        "/param", "serviceClassType=" + 10.ToString()
                            };

                            _IPrintFramework2.SwitchToTab(navParams, null);
                        }
                    }
                    else
                    {
                        bServiceFound = false;
                        strMessage = "Service or Share tab not available";
                        OrderPrintsTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "Load", strMessage);
                    }
                }
                else
                {
                    bServiceFound = false;
                    strMessage = "IPrintFramework2 is null";
                    OrderPrintsTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "Load", strMessage);
                }
                // Both failure branches above end here with one localized message, so the user
                // sees the same text whether the framework or the service is missing.
                if (bServiceFound == false)
                {
                    MessageDialog.Show(_Resources.GetString(Resources.NoOnlineServicesAvail, CultureInfo.CurrentUICulture),
                                                            _Resources.GetString(Resources.OrderPrints, CultureInfo.CurrentUICulture),
                                                            MessageBoxButtons.OK);
                }

                // Reached after OK, cancel or failure alike, to tell the framework the plug-in is
                // done; the exception path below does not make this call.
                if (_IPrintFramework2 != null)
                {
                    _IPrintFramework2.PlugInClosing();
                }
			}
			catch(Exception ex)
			{
                // An exception anywhere above shows the same no-service message and is traced at
                // exception level with its message.
                MessageDialog.Show(_Resources.GetString(Resources.NoOnlineServicesAvail, CultureInfo.CurrentUICulture),
                                                        _Resources.GetString(Resources.OrderPrints, CultureInfo.CurrentUICulture),
                                                        MessageBoxButtons.OK);
                strMessage = String.Format("{0}\n\n {1}\n\n", "No online services are available", ex.Message);
 				OrderPrintsTrace.TraceMsg(Tracing.GetTrace().Exception, CLASSNAME, "Load",  strMessage);
			}
        }
        public bool OkToDeactivateWorkArea()
        {
            return true;
        }
        public bool OkToTerminateComponent()
        {
            return true;
        }
        public void SendTrayAssets(PrintTray theTray)
        {
            _PrintTray = theTray;
        }
        public void SendTray(IPrintFxTray tray)
        {
            _IPrintFxTray = tray;
        }
        public void TerminateComponent()
        {
        }

        /// <summary>
        /// The culture-specific overloads are public; the single-argument ones below are explicit
        /// interface implementations that let the resource manager use the current UI culture.
        /// </summary>
        public object GetObject(string name, CultureInfo culture)
        {
            // get the requested object
            return _Resources.GraphicsResourceManager.GetObject(name, culture);
        }

        object IDynamicResources.GetObject(string name)
        {
            // get the requested object
            return _Resources.GraphicsResourceManager.GetObject(name);
        }

        public string GetString(string name, CultureInfo culture)
        {
            // get the requested object
            return _Resources.StringResourceManager.GetString(name, culture);
        }

        string IDynamicResources.GetString(string name)
        {
            // get the requested object
            return _Resources.StringResourceManager.GetString(name);
        }

		#region instant share online services

        /// <summary>
        /// This method will get an IInstantShareServiceClass object for the desired service class ID.
        /// </summary>
        /// <param name="serviceClass">Service Class desired.</param>
        /// <returns>Service Class desired.</returns>

        private ServiceClassInfo GetOnlineServiceClassInfo(int serviceClass)
        {
			string strMessage = string.Empty;

			try
			{
                ServiceClassInfo serviceClassInfo = null;
                
                // The server API instance is fetched on first need and kept for the life of this
                // component.
                if (_InstantShareServerAPI == null)
                {   
                    _InstantShareServerAPI = InstantShareServerAPI.Instance();
                }
                serviceClassInfo = _InstantShareServerAPI.GetServiceClassInfo(serviceClass);
                return serviceClassInfo;
            }
			catch (Exception ex)
			{
				strMessage = "Unable to obtain Service Class Info: " + ex.Message;
				OrderPrintsTrace.TraceMsg(Tracing.GetTrace().Error, CLASSNAME, "GetOnlineServiceClassInfo", strMessage);
				return null;
			}
        }

        #endregion


        /// <summary>
        /// The framework reports whether dialogs should show, and the stored flag is its inverse:
        /// showDialogs false sets the do-not-show flag true, and the shared state is updated so new
        /// instances start with it.
        /// </summary>
        private void _IPrintFramework2_SetDoNotShowDialogsFlag(object sender, bool showDialogs)
        {
            _DoNotShowDialogsFlag = !showDialogs;
            if (_OrderPrintState != null)
            {
                _OrderPrintState.DoNotShowBuyPrintsFromHPDialog = _DoNotShowDialogsFlag;
            }
        }

    } // class OrderPrintsComponent
} // namespace IXVEVO.CUE.Printing.Apps.OrderPrints
