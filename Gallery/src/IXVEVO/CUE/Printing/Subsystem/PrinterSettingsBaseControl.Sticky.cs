using System;
using System.Drawing.Printing;
using System.IO;
using System.Xml;

namespace IXVEVO.CUE.Printing.Subsystem
{
    /// <summary>
    /// The sticky printer settings: the printer settings last used with a print app are kept in the
    /// app's XML file, restored when the control binds its print settings and saved whenever they change.
    /// </summary>
    public partial class PrinterSettingsBaseControl
    {
        private string _StickyPrinterSettingsXmlFileName = null;
        private IStickyPrinterSettingsHandler _StickyPrinterSettingsHandler = null;

        /// <summary>
        /// Names the file the app's printer settings are kept in (null keeps none) and the printer
        /// settings handler of the program hosting the app. Settings already bound take the stored ones at once.
        /// </summary>
        public void SetStickySettings(string stickyPrinterSettingsXmlFileName, IStickyPrinterSettingsHandler stickyPrinterSettingsHandler)
        {
            _StickyPrinterSettingsXmlFileName = stickyPrinterSettingsXmlFileName;
            _StickyPrinterSettingsHandler = stickyPrinterSettingsHandler;

            if (_PrintSettingData != null && !_IsInitializing)
            {
                RestoreStickySettings();
                UpdateDataToUI(true);
            }
        }

        /// <summary>
        /// Applies the stored settings the selected printer supports; a printer no longer installed,
        /// or a paper size or tray it lacks, is skipped.
        /// </summary>
        private void RestoreStickySettings()
        {
            if (_StickyPrinterSettingsXmlFileName == null || !File.Exists(_StickyPrinterSettingsXmlFileName))
                return;

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(_StickyPrinterSettingsXmlFileName);
            }
            catch (XmlException)
            {
                return;
            }
            XmlElement settings = doc.DocumentElement;

            string printer = settings.GetAttribute("Printer");
            foreach (string installed in PrintSettingData.InstalledPrinters)
            {
                if (installed == printer)
                {
                    _PrintSettingData.SelectedPrinterName = printer;
                    _PrinterCombo.SelectedItem = printer;
                }
            }

            string paperSize = settings.GetAttribute("PaperSize");
            foreach (PaperSizeWrapper size in _PrintSettingData.PaperSizes)
            {
                if (size.PaperSize != null && size.PaperSize.PaperName == paperSize)
                {
                    _PrintSettingData.SelectedPaperSize = size.PaperSize;
                    break;
                }
            }

            string paperTray = settings.GetAttribute("PaperTray");
            foreach (PaperSource source in _PrintSettingData.PaperSources)
            {
                if (source.SourceName == paperTray)
                {
                    _PrintSettingData.SelectedPaperTray = source;
                    break;
                }
            }

            if (settings.HasAttribute("Landscape"))
                _PrintSettingData.IsLandscape = XmlConvert.ToBoolean(settings.GetAttribute("Landscape"));
            if (settings.HasAttribute("PrintQuality"))
                _PrintSettingData.PrintQuality = XmlConvert.ToInt16(settings.GetAttribute("PrintQuality"));
            if (settings.HasAttribute("MediaType") && !_PrintSettingData.DoesPrinterSupportConvertTicket)
                _PrintSettingData.SelectedMediaType = XmlConvert.ToUInt32(settings.GetAttribute("MediaType"));
            if (settings.HasAttribute("Copies"))
                _PrintSettingData.Copies = XmlConvert.ToInt16(settings.GetAttribute("Copies"));
        }

        /// <summary>
        /// Writes the settings in use to the app's file.
        /// </summary>
        private void SaveStickySettings()
        {
            if (_StickyPrinterSettingsXmlFileName == null || _PrintSettingData == null || _IsInitializing)
                return;

            XmlDocument doc = new XmlDocument();
            XmlElement settings = doc.CreateElement("StickyPrinterSettings");
            doc.AppendChild(settings);
            settings.SetAttribute("Printer", _PrintSettingData.SelectedPrinterName);
            if (_PrintSettingData.SelectedPaperSize != null)
                settings.SetAttribute("PaperSize", _PrintSettingData.SelectedPaperSize.PaperName);
            settings.SetAttribute("PaperTray", _PrintSettingData.SelectedPaperTray.SourceName);
            settings.SetAttribute("Landscape", XmlConvert.ToString(_PrintSettingData.IsLandscape));
            settings.SetAttribute("PrintQuality", XmlConvert.ToString(_PrintSettingData.PrintQuality));
            if (!_PrintSettingData.DoesPrinterSupportConvertTicket)
                settings.SetAttribute("MediaType", XmlConvert.ToString(_PrintSettingData.SelectedMediaType));
            settings.SetAttribute("Copies", XmlConvert.ToString(_PrintSettingData.Copies));

            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_StickyPrinterSettingsXmlFileName)));
            doc.Save(_StickyPrinterSettingsXmlFileName);
        }
    }
}
