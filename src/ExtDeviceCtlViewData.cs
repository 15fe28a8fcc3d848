/*
 * Builds the view values for the external device panel: a table of known devices, Select and
 * Delete actions for the highlighted row, and actions that scan for devices over LAN, GPIB and
 * USB. The table reads the device count and four per-device string lists from the data dictionary
 * each time it is drawn, and the chosen row is written back through the ExtDeviceIndex parameter.
 * Selection, deletion and scanning are all handed to EscUtils. Each scan runs on a thread-pool
 * thread that scans, refreshes the device list parameters, and then clears
 * _verifySourceInProgress. LAN and GPIB requests set that flag before queuing and are dropped
 * while it is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Xml;

using Keysight.Ccl.Api;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

using Agilent.SA.Application;
using Agilent.SA.Presentation;
using Agilent.SA.Types;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

using Agilent.SA.Application.ResourceCatalog;

using Keysight.SA.Data;
using Microsoft.Win32;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// Provides the "View Data" relating to <see cref="ExtDeviceCtlSettings"/>
    /// </summary>
    public class ExtDeviceCtlViewData : ViewData
    {
        /// <summary>
        /// manufacturer list parameter
        /// </summary>
        protected IStringParameterArray _manufacturerList;

        /// <summary>
        /// model list parameter
        /// </summary>
        protected IStringParameterArray _modelList;

        /// <summary>
        /// sn list parameter
        /// </summary>
        protected IStringParameterArray _snList;

        /// <summary>
        /// visa address list parameter
        /// </summary>
        protected IStringParameterArray _visaAddressList;

        /// <summary>
        /// SourceCount parameter
        /// </summary>
        protected IIntParameter _count;

        /// <summary>
        /// selected index parameter
        /// </summary>
        protected IIntParameter _index;

        /// <summary>
        /// selected index
        /// </summary>
        protected LocalIntValue _selectIndex;

        /// <summary>
        /// method in progress flag
        /// </summary>
        protected bool _verifySourceInProgress;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtDeviceCtlViewData"/> class.
        /// </summary>
        /// <param name="meas">The <see cref="ExtDeviceCtlSettings"/> object.</param>
        /// <param name="info">Contains information about which key(s) should be used for each value</param>
        /// <param name="context">The Service Context</param>
        public ExtDeviceCtlViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            Measurement = meas;
            // The list parameters are looked up before the table is built, because the row and
            // column functions read these fields. Row i reads element i of every list, so each
            // list needs at least as many entries as the count reports.
            _count = Data.SafeGet<IIntParameter>(info.KeyMap["ExtDeviceCount"]);
            _manufacturerList = Data.SafeGet<IStringParameterArray>(info.KeyMap["ExtDeviceManufacturerList"]);
            _modelList = Data.SafeGet<IStringParameterArray>(info.KeyMap["ExtDeviceModelList"]);
            _snList = Data.SafeGet<IStringParameterArray>(info.KeyMap["ExtDeviceSerialNumberList"]);
            _visaAddressList = Data.SafeGet<IStringParameterArray>(info.KeyMap["ExtDeviceVisaAddressList"]);
            // The flag starts clear so the first scan request is accepted.
            _verifySourceInProgress = false;

            AddSourceTable();
            AddAddSourceValues();
        }

        /// <summary>
        /// Adds the source table.
        /// </summary>
        private void AddSourceTable()
        {
            var sourceTable = new LocalDataTable("sourceTable");
            // The row count is re-read from the parameter on each call, so the table follows the
            // device list after a scan or delete without being rebuilt.
            sourceTable.RowCountFunction = () => _count.Value;
            AddValue(sourceTable);

            var manufactureColumn = new TableResultColumn("Manufacturer");
            manufactureColumn.LabelFunction = () => SoftpanelResources.Methods.ExtLOManufacturerHeader();
            // Each column reads its list by row index. For example, row 2 shows
            // _manufacturerList[2].Value, with the model, serial number and address taken from
            // element 2 of the other three lists.
            manufactureColumn.GetFunction = i => _manufacturerList[i].Value;
            sourceTable.AddColumn(manufactureColumn);

            var modelColumn = new TableResultColumn("Model");
            modelColumn.LabelFunction = () => SoftpanelResources.Methods.ExtLOModelHeader();
            modelColumn.GetFunction = i => _modelList[i].Value;
            sourceTable.AddColumn(modelColumn);

            var serialColumn = new TableResultColumn("sn");
            serialColumn.LabelFunction = () => SoftpanelResources.Methods.ExtLOSNHeader();
            serialColumn.GetFunction = i => _snList[i].Value;
            sourceTable.AddColumn(serialColumn);

            var addressColumn = new TableResultColumn("address");
            addressColumn.LabelFunction = () => SoftpanelResources.Methods.ExtLOAddressHeader();
            addressColumn.GetFunction = i => _visaAddressList[i].Value;
            sourceTable.AddColumn(addressColumn);

            // A change to the highlighted row is passed straight to IndexChange, so the
            // ExtDeviceIndex parameter tracks the table selection.
            _selectIndex = new LocalIntValue("SelectedIndex") { 
                OnChange = (int value)=> { 
                    IndexChange(value); }};
            AddValue(_selectIndex);

            var labelSelect = new Func<string>(() => SoftpanelResources.Methods.SelectHighlightedSource());
            // A label supplied in ValuesInfo.LabelFuncs replaces the default label. The Delete and
            // scan actions below use the same override pattern with their own keys.
            if (ValuesInfo.LabelFuncs.ContainsKey("SelectSource"))
            {
                labelSelect = ValuesInfo.LabelFuncs["SelectSource"];
            }
            AddValue(new ActionValue("SelectSource") { LabelFunc = labelSelect,
                                Action = () => { SelectDevice(); } });

                var labelDelete = new Func<string>(() => SoftpanelResources.Methods.DeleteHighlightedExtLO2Lines());
                if (ValuesInfo.LabelFuncs.ContainsKey("DeleteHighlightedSource"))
                {
                    labelDelete = ValuesInfo.LabelFuncs["DeleteHighlightedSource"];
                }
                AddValue(new ActionValue("DeleteHighlightedSource") { LabelFunc = labelDelete,
                                Action = () => { DeleteSource(); } });
        }

        /// <summary>
        /// Indexes the change.
        /// </summary>
        /// <param name="value">The value.</param>
        protected virtual void IndexChange(int value)
        {
            // The index parameter is looked up again on every change rather than once in the
            // constructor, and the _index field is reassigned each time.
            _index = Data.SafeGet<IIntParameter>(ValuesInfo.KeyMap["ExtDeviceIndex"]);
            _index.Value = value;
        }

        /// <summary>
        /// Deletes the source.
        /// </summary>
        protected virtual void DeleteSource()
        {
            var platform = Data.SafeGet<Hashtable>("PlatformDatabase");
            // When a tracking generator (swept or stepped) is reported, one device must stay in
            // the list. Deletion is offered only while the count is above that minimum.
            var tgPresent = (bool)platform["SweptTgAvailable"] || (bool)platform["SteppedTgAvailable"];
            int iRequiredDevices = tgPresent ? 1 : 0;
            // For example, with a tracking generator and a count of 1, nothing happens and no
            // dialog is shown. With a count of 2, the confirmation dialog appears.
            if (_count.Value > iRequiredDevices)
            {
                // The resource string takes three placeholders, and each one is filled with a line
                // break.
                string Message =
                    string.Format(MessageResource.MsgDeleteDevice, Environment.NewLine, Environment.NewLine, Environment.NewLine) +
                    Environment.NewLine;

                var messageBox = new XMessageBox()
                {
                    Message = Message,
                    IsModal = true,
                    Buttons = DialogButtons.OKCancel,
                    Icon = MessageBoxIcon.Question
                };

                // CloseAction runs when the dialog is dismissed. Only an OK result deletes; Cancel
                // leaves the list unchanged.
                messageBox.CloseAction = () =>
                {
                    if (messageBox.Result == DialogButtons.OK)
                    {
                        EscUtils.DeleteSource();
                    }
                };

                ServiceContext.Get<IDialogService>().Show(messageBox);
            }
        }

        /// <summary>
        /// Selects the device.
        /// </summary>
        protected virtual void SelectDevice()
        {
            // Selection is entirely handled by EscUtils. The row it acts on reaches it only
            // through the ExtDeviceIndex parameter set in IndexChange.
            EscUtils.SelectSource();
        }

        /// <summary>
        /// Adds the add source values.
        /// </summary>
        private void AddAddSourceValues()
        {
            ActionValue value = new ActionValue("RunConnectionExpert");
            value.LabelFunc = () => SoftpanelResources.Methods.RunConnectionExpert2Lines();
            // If Connection Expert cannot start, the exception is reported through a debug assert
            // with its text and is not passed back to the caller.
            value.Action = () =>
                {
                    try
                    {
                        ConnectionExpertUtil.RunConnectionExpert();
                    }
                    catch (Exception ee)
                    {
                        AssertUtil.DebugAssert("External Device",
                                                                false,
                                                                        "Can not start Connection Expert",
                                                                        ee.ToString());
                    }
                };
            AddValue(value);

            value = new ActionValue("AddFromConnectionExpertList");
            value.LabelFunc = () => SoftpanelResources.Methods.AddFromConnectionExpertList2Lines();
            value.Action = () => {
                // A press while an earlier scan is still running is ignored. The worker clears the
                // flag when it finishes.
                if (_verifySourceInProgress) return;
                _verifySourceInProgress = true;
                // This action scans with an empty address, while AddLanSource below passes an
                // address built from the entered LAN address.
                ScanLANDevice(String.Empty); };
            AddValue(value);

            // An editable value bound to the ExtDeviceLanAddress parameter; AddLanSource reads it
            // when pressed.
            StringParamValue lanAddress = new StringParamValue(Data, "ExtDeviceLanAddress", ValuesInfo.KeyMap);
            lanAddress.LabelFunc = () => SoftpanelResources.Methods.IpAddress();
            AddValue(lanAddress);

            value = new ActionValue("AddLanSource");
            value.LabelFunc = () => SoftpanelResources.Methods.AddLanSource();
            value.Action = () => {
                if (_verifySourceInProgress) return;
                _verifySourceInProgress = true;
                IStringParameter labParam = Data.SafeGet<IStringParameter>(ValuesInfo.KeyMap["ExtDeviceLanAddress"]);
                // The entered text is wrapped in a VISA TCPIP resource string. For example, "host"
                // becomes "TCPIP0::host::INSTR".
                string paramValueStr = "TCPIP0::" + labParam.Value + "::INSTR";
                ScanLANDevice(paramValueStr); };
            AddValue(value);

            value = new ActionValue("AddGpibSource");
            value.LabelFunc = () => SoftpanelResources.Methods.AddGpibSource();
            // This uses the default lookupAddress = true, so the address comes from
            // SourceGpibAddress. ScanGPIBSource below passes false instead.
            value.Action = () => ScanGPIBDevice();
            AddValue(value);

                var labelGpibSource = new Func<string>(() => SoftpanelResources.Methods.ScanAddGpibExtLO2Lines());
                if (ValuesInfo.LabelFuncs.ContainsKey("ScanGPIBSource"))
                {
                    labelGpibSource = ValuesInfo.LabelFuncs["ScanGPIBSource"];
                }
                AddValue(new ActionValue("ScanGPIBSource") { LabelFunc = labelGpibSource,
                                Action = () => { ScanGPIBDevice(false); } });

                var labelUsbSource = new Func<string>(() => SoftpanelResources.Methods.AddInstalledUsbExtLO());
                if (ValuesInfo.LabelFuncs.ContainsKey("AddUsbSource"))
                {
                    labelUsbSource = ValuesInfo.LabelFuncs["AddUsbSource"];
                }
                AddValue(new ActionValue("AddUsbSource") { LabelFunc = labelUsbSource,
                                Action = () => { ScanUSBDevice(); } });
        }

        /// <summary>
        /// Scans the USB device.
        /// </summary>
        protected virtual void ScanUSBDevice()
        {
            // The USB scan is queued on the thread pool with an empty address, so the button press
            // returns at once.
            System.Threading.ThreadPool.QueueUserWorkItem(ScanUSBDevice, "");
        }

        /// <summary>
        /// Scans the USB device.
        /// </summary>
        /// <param name="arg">The argument.</param>
        private void ScanUSBDevice(object arg)
        {
            // The worker scans, then refreshes the list parameters that feed the table, and clears
            // the flag last. This keeps new LAN or GPIB requests blocked until the table data is
            // updated.
            EscUtils.ScanSources((string)arg, ExternalSourceInterface.Usb, true);
            EscUtils.UpdateSourceListParameters(false);
            _verifySourceInProgress = false;
        }

        /// <summary>
        /// Constructs the gpib address.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns></returns>
        protected string ConstructGpibAddress(int address)
        {
            // The IO Libraries device configuration is read from the common application data
            // folder.
            string location = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                "\\Keysight\\Keysight IO Libraries\\DeviceIO\\DeviceIO.Config";

            if (!File.Exists(location))
            {
                // Without the config file, the first GPIB board is assumed. For example, address
                // 18 gives "GPIB1::18::INSTR".
                return "GPIB1::" + address + "::INSTR";
            }
            XmlDocument xml = new XmlDocument();
            xml.Load(location);

            // Only the first PCI GPIB Interface node is used, and its VisaName becomes the board
            // prefix. For example, VisaName "GPIB0" with address 7 gives "GPIB0::7::INSTR".
            var singleNode = xml.DocumentElement.SelectSingleNode("//GPIBPciInterfaces/Interface");
            if (singleNode == null || singleNode.Attributes["VisaName"] == null)
            {
                // The same GPIB1 default is used when the node or its VisaName attribute is
                // missing.
                return "GPIB1::" + address + "::INSTR";
            }
            return String.Format("{0}::{1}::INSTR", singleNode.Attributes["VisaName"].Value, address);
        }

        /// <summary>
        /// Scans the GPIB device.
        /// </summary>
        protected virtual void ScanGPIBDevice(bool lookupAddress = true)
        {
            // Scanning is attempted only while the GPIB controller is enabled. Otherwise an error
            // message is posted and the in-progress flag is left untouched.
            IBooleanParameter paramControllerEnabled = Data.SafeGet<IBooleanParameter>("GPIB Controller Enabled");

            if (paramControllerEnabled.Value)
            {
                if (_verifySourceInProgress) return;   // ignore the request if the prior one is not finished.
                _verifySourceInProgress = true;   // ignore the request if the prior one is not finished.

                // do we need to look up the GPIB Address
                if (lookupAddress)
                {
                    // The address is turned into a full VISA resource string here on the calling
                    // thread; only the scan itself runs in the background.
                    IIntParameter paramGpibAddress = Data.SafeGet<IIntParameter>("SourceGpibAddress");
                    string paramValueStr = ConstructGpibAddress(paramGpibAddress.Value);

                    ThreadPool.QueueUserWorkItem(ScanGPIBSource, paramValueStr);
                }
                else
                {
                    // With lookupAddress false, an empty address is passed to the worker, as the
                    // ScanGPIBSource action does.
                    ThreadPool.QueueUserWorkItem(ScanGPIBSource, "");
                }
            }
            else
            {
                IMessageService messageService = InstrumentServiceProvider.GetService<IMessageService>();
                messageService.PostErrorMsg((ScpiStatusNumber)(-310), ApplicationResourceHelper.GetMessage(Agilent.SA.Application.ResourceCatalog.files.Common.CommonResources.GpibDisabled));
            }
        }

        /// <summary>
        /// Scans the GPIB source.
        /// </summary>
        /// <param name="address">The address.</param>
        private void ScanGPIBSource(object address)
        {
            // Same three-step order as the USB worker: scan, refresh the list parameters, then
            // release the flag.
            EscUtils.ScanSources((string)address, ExternalSourceInterface.Gpib, true);
            EscUtils.UpdateSourceListParameters(false);
            _verifySourceInProgress = false;
        }

        /// <summary>
        /// Scans the LAN device.
        /// </summary>
        /// <param name="address">The address.</param>
        protected virtual void ScanLANDevice(string address)
        {
            // The caller sets _verifySourceInProgress before this call, and ScanLANSource clears
            // it when it completes.
            System.Threading.ThreadPool.QueueUserWorkItem(ScanLANSource, address);
        }

        /// <summary>
        /// Scans the LAN source.
        /// </summary>
        /// <param name="address">The address.</param>
        private void ScanLANSource(object address)
        {
            EscUtils.ScanSources((string)address, ExternalSourceInterface.Lan, true);
            EscUtils.UpdateSourceListParameters(false);
            _verifySourceInProgress = false;
        }
    }
}
