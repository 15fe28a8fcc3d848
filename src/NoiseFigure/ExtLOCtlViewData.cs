/*
 * Builds the soft-panel values for noise figure external LO setup: a DUT LO section and a system
 * downconverter LO section, a two-row LO status table, and a GPIB address field. Each section has
 * an on/off control plus power, settling time, multiplier, frequency-range, command-set and
 * command-string fields, all bound to parameters in Data and registered through the base class's
 * AddValue. Device actions (index change, delete, select) go through the external LO pool object,
 * and controller flags say whether the DUT LO or the system LO is being chosen. Each status-table
 * row calls GetAddress, which keeps a cached address per LO and matches it against the base
 * class's lists to build a display string.
 */
using System;
using System.Text;

using Agilent.SA.InstInterfaces;

using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Instrument.Shared;
    using Agilent.SA.Measurements.NoiseFigure;
    using System.Collections.Generic;

    /// <summary>
    /// View data for the external LO device panel, layered on the shared external-device view data
    /// that supplies Data, ValuesInfo, ServiceContext and the per-device address and identity
    /// lists.
    /// </summary>
    internal class ExtLOCtlViewData : ExtDeviceCtlViewData
    {
        /// <summary>
        /// Measurement interface that exposes the DUT LO and system LO objects and the flags saying
        /// which one a selection is for.
        /// </summary>
        private INoiseFigureExtLOController _extLOController;
        /// <summary>
        /// Pool object shared with every other user of NoiseFigureExtLOPool.Instance, so its
        /// current index and device list are not private to this panel.
        /// </summary>
        private NoiseFigureExtLOPool _extLOPool;
        /// <summary>
        /// Last address GetAddress recorded for status row 0 (DUT LO); it starts empty, so nothing
        /// matches it until an address has been stored.
        /// </summary>
        private string _dutLOAddressCopy = string.Empty;
        /// <summary>
        /// Last address GetAddress recorded for status row 1 (system LO); it follows the same rules
        /// as the DUT copy.
        /// </summary>
        private string _sysLOAddressCopy = string.Empty;

        /// <summary>
        /// Values are added in a fixed sequence: DUT LO controls, system LO controls, the status
        /// table, and the GPIB address field last.
        /// </summary>
        public ExtLOCtlViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext) :
            base(meas, info, serviceContext)
        {
            // May be null if the measurement does not expose this interface; the select actions
            // then do nothing and GetAddress shows "None".
            _extLOController = Measurement.GetInterface<INoiseFigureExtLOController>();
            // The pool is read once here and kept, so all later actions in this class act on this
            // same object.
            _extLOPool = NoiseFigureExtLOPool.Instance;            
            AddDutLOValues();
            AddSystemDownconvLOValues();
            AddLOStatusTable();
            // The GPIB address field is bound to the "ExtDeviceGpibAddress" parameter using the
            // key map from ValuesInfo.
            StringParamValue stringParamValue = new StringParamValue(Data, "ExtDeviceGpibAddress", ValuesInfo.KeyMap);
            stringParamValue.LabelFunc = SoftpanelResources.Methods.GpibAddressTitle;
            AddValue(stringParamValue);
        }

        /// <summary>
        /// an index change will re-bind to the appropriate device object
        /// </summary>
        /// <param name="value"></param>
        protected override void IndexChange(int value)
        {
            // Only the index stored on the pool changes here; the address cache and the status
            // table are not touched.
            _extLOPool.CurrentDeviceIndex = value;
        }

        /// <summary>
        /// Asks for confirmation before removing the pool's current device; nothing is deleted
        /// until the user answers.
        /// </summary>
        protected override void DeleteSource()
        {
            //Display Message
            string message = string.Format(Agilent.SA.Application.MessageResource.MsgDeleteExtLO, Environment.NewLine, Environment.NewLine, Environment.NewLine)
                           + Environment.NewLine;
            // The dialog is modal and offers Yes and No. Its message fills three placeholders with
            // Environment.NewLine and then adds one more line break.
            XMessageBox messageBox = new XMessageBox
            {
                Message = message,
                IsModal = true,
                Buttons = DialogButtons.Yes | DialogButtons.No,
                Icon = MessageBoxIcon.Warning
            };
            // The close action is assigned after the object initializer because the lambda reads
            // messageBox.Result, and the variable can only be used once it has been assigned.
            messageBox.CloseAction = () =>
            {
                // Any answer other than Yes, including closing the dialog another way, leaves the
                // pool unchanged.
                if (messageBox.Result == DialogButtons.Yes)
                {
                    _extLOPool.DeleteCurrentDevice();
                }
            };
            // Show is given the dialog and this method returns; the deletion runs later from the
            // close action, not inline.
            ServiceContext.Get<IDialogService>().Show(messageBox);
        }

        /// <summary>
        /// Both select paths set a role flag on the controller and then make the same
        /// pool.SelectDevice call, so the flag is the only thing that tells them apart; this path
        /// sets SelectingDUTLO.
        /// </summary>
        protected override void SelectDevice()
        {
            // Without the controller no flag can be set, so the pool selection is skipped as well.
            if (_extLOController != null)
            {
                _extLOController.SelectingDUTLO = true;
                _extLOPool.SelectDevice();
            }
        }

        /// <summary>
        /// Adds the DUT LO on/off control first, then its setup fields.
        /// </summary>
        private void AddDutLOValues()
        {

            //Local LO
            var localLO = new BooleanParamValue(this.Data,"LOControlOnOff",
                                    null,BoolLabelType.OnOff);
            // The value is built with the OnOff label type and then InitLabelType is set to
            // CheckBox, so both label types are set on the same value.
            localLO.InitLabelType = BoolLabelType.CheckBox;
            localLO.LabelFunc = SoftpanelResources.Methods.ExtLOControl;
            this.AddValue(localLO);
            AddDutLOSetupValues();
        }
        
        /// <summary>
        /// Adds the DUT LO numeric fields (power in dBm, settling time, multiplier numerator and
        /// denominator, min and max frequency), then the command set and the four command strings
        /// plus the auxiliary string.
        /// </summary>
        private void AddDutLOSetupValues()
        {
        #region Property Values

            //Power
            NumericParamValue lopowerValue = new NumericParamValue(Data,
                                                                   NameStrings.LOPower,
                                                                   null,true);

            // Power is shown in dBm. The true argument in each NumericParamValue constructor here
            // is the same for every field in both sections.
            lopowerValue.LabelFunc = SoftpanelResources.Methods.LOPower;
            lopowerValue.Units = Units.dBm;
            AddValue(lopowerValue);

            //Settling Time
            NumericParamValue settlingTime = new NumericParamValue(Data,
                                                                   NameStrings.LOSettlingTime,
                                                                   null,true);

            settlingTime.LabelFunc = SoftpanelResources.Methods.SettlingTime;
            // Settling time takes the time unit terminations, where power uses a fixed dBm unit.
            settlingTime.Units = UnitTerminations.TimeUnits;
            AddValue(settlingTime);

            //Multiplier Numerator
            NumericParamValue multipierNumerator = new NumericParamValue(Data,
                                                                         NameStrings.MultiplierNumerator,
                                                                   null, true);

            multipierNumerator.LabelFunc = SoftpanelResources.Methods.MultiplierNumerator;
            // The numerator and denominator are plain ratios, so no unit is attached.
            multipierNumerator.Units = Units.NoUnits;
            AddValue(multipierNumerator);

            //Multiplier Denominator
            NumericParamValue multipierDenominator = new NumericParamValue(Data,
                                                                         NameStrings.MultiplierDenominator,
                                                                         null, true);

            multipierDenominator.LabelFunc = SoftpanelResources.Methods.MultiplierDenominator;
            multipierDenominator.Units = Units.NoUnits;
            AddValue(multipierDenominator);

            //Minimum Frequency
            NumericParamValue loMinFreq = new NumericParamValue(Data,
                                                                   NameStrings.LOMinFreq,
                                                                   null, true);

            loMinFreq.LabelFunc = SoftpanelResources.Methods.MinFreq;
            // Both frequency limits take the frequency unit terminations.
            loMinFreq.Units = UnitTerminations.FrequencyUnits;
            AddValue(loMinFreq);

            //Maximum Frequency
            NumericParamValue loMaxFreq = new NumericParamValue(Data,
                                                                   NameStrings.LOMaxFreq,
                                                                   null, true);

            loMaxFreq.LabelFunc = SoftpanelResources.Methods.MaxFreq;
            loMaxFreq.Units = UnitTerminations.FrequencyUnits;
            AddValue(loMaxFreq);

            //Command Set
            
            EnumParamValue commandset = new EnumParamValue(Data,
                                                           NameStrings.CommandSet);
            // The command set chooser is added before the string fields because each string
            // field's read-only rule reads this same parameter.
            commandset.LabelFunc = SoftpanelResources.Methods.CommandSet;
            AddValue(commandset);
            // The command set parameter is fetched from Data so the modifiers below can read its
            // value each time they run.
            IEnumParameter commandSet = Data.SafeGet<IEnumParameter>(NameStrings.CommandSet);
            //Power Prefix
            var powerPrefix = new StringParamValue(this.Data,
                                        NameStrings.PowerPrefix);
            powerPrefix.LabelFunc = SoftpanelResources.Methods.PowerPrefix;
            // Each modifier makes its field read-only exactly when the command set is SCPI and
            // editable for any other value. The object array passes commandSet as the parameter
            // the modifier is tied to.
            powerPrefix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                 pv.IsReadOnly =
                                                                 (NoiseFigureEnums.CommandSet)commandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                 new object[] { commandSet });
            AddValue(powerPrefix);
            //Power Suffix
            var powerSuffix = new StringParamValue(this.Data,
                                        NameStrings.PowerSuffix);
            powerSuffix.LabelFunc = SoftpanelResources.Methods.PowerSuffix;
            // Power suffix follows the same SCPI read-only rule as the power prefix.
            powerSuffix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                 pv.IsReadOnly =
                                                                 (NoiseFigureEnums.CommandSet)commandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                 new object[] { commandSet });
            AddValue(powerSuffix);
            //Freq Prefix
            var freqPrefix = new StringParamValue(this.Data,
                                        NameStrings.FreqPrefix);
            freqPrefix.LabelFunc = SoftpanelResources.Methods.FreqPrefix;
            // Frequency prefix follows the same SCPI read-only rule.
            freqPrefix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                pv.IsReadOnly =
                                                                (NoiseFigureEnums.CommandSet)commandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                new object[] { commandSet });
            AddValue(freqPrefix);
            //Freq Suffix
            var freqSuffix = new StringParamValue(this.Data,
                                        NameStrings.FreqSuffix);
            freqSuffix.LabelFunc = SoftpanelResources.Methods.FreqSuffix;
            // Frequency suffix follows the same SCPI read-only rule.
            freqSuffix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                pv.IsReadOnly =
                                                                (NoiseFigureEnums.CommandSet)commandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                new object[] { commandSet });
            AddValue(freqSuffix);
            //Auxiliary
            var auxiliary = new StringParamValue(this.Data,
                                        NameStrings.Auxiliary);
            auxiliary.LabelFunc = SoftpanelResources.Methods.Auxiliary;
            // The auxiliary string is also locked when the command set is SCPI, the same as the
            // four prefix and suffix strings.
            auxiliary.Modifier = new ValueModifier<ParamValue>(pv =>
                                                               pv.IsReadOnly =
                                                               (NoiseFigureEnums.CommandSet)commandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                               new object[] { commandSet });
            AddValue(auxiliary);

        #endregion
        }
        
        /// <summary>
        /// Builds the system downconverter LO section: a select action, an on/off control and the
        /// setup fields.
        /// </summary>
        private void AddSystemDownconvLOValues()
        {
            //Use External
            var actionValue = new ActionValue("SelectSysDownconvLO");
            actionValue.LabelFunc = SoftpanelResources.Methods.ExtLOSelectSourceAsSysLO;
            actionValue.Action = () =>
            {
                if (_extLOController != null)
                {
                    // Setting SelectingSysLO before the pool call is what sets this action apart
                    // from SelectDevice, which sets SelectingDUTLO instead.
                    _extLOController.SelectingSysLO = true;
                    _extLOPool.SelectDevice();
                }
            };
            this.AddValue(actionValue);
            //Local LO
            var localLO = new BooleanParamValue(this.Data, NameStrings.SysLOControlOnOff,
                                     null, BoolLabelType.OnOff);
            // As in the DUT section, the OnOff value is given a CheckBox label type for initial
            // display.
            localLO.InitLabelType = BoolLabelType.CheckBox;
            localLO.LabelFunc = SoftpanelResources.Methods.ExtLOControl;
            this.AddValue(localLO);
            AddSysLOSetupValues();
        }

        /// <summary>
        /// Mirrors the DUT setup fields but binds every value to the Sys-prefixed parameter names,
        /// so the two LOs keep separate settings.
        /// </summary>
        private void AddSysLOSetupValues()
        {
            #region Property Values

            //Level
            NumericParamValue lopowerValue = new NumericParamValue(Data, NameStrings.SysLOPower,
                                                                   null, true);

            lopowerValue.LabelFunc = SoftpanelResources.Methods.LOPower;
            // Level is shown in dBm and reuses the DUT power label.
            lopowerValue.Units = Units.dBm;
            AddValue(lopowerValue);
            //Settling Time
            NumericParamValue settlingTime = new NumericParamValue(Data, NameStrings.SysLOSettlingTime,
                                                                   null, true);

            settlingTime.LabelFunc = SoftpanelResources.Methods.SettlingTime;
            // Settling time takes the time unit terminations, as in the DUT section.
            settlingTime.Units = UnitTerminations.TimeUnits;
            AddValue(settlingTime);
            //Multiplier Numerator
            NumericParamValue multipierNumerator = new NumericParamValue(Data, NameStrings.SysMultiplierNumerator,
                                                                   null, true);

            multipierNumerator.LabelFunc = SoftpanelResources.Methods.MultiplierNumerator;
            // The system multiplier values have no units, like the DUT ones.
            multipierNumerator.Units = Units.NoUnits;
            AddValue(multipierNumerator);
            //Multiplier Denominator
            NumericParamValue multipierDenominator = new NumericParamValue(Data,NameStrings.SysMultiplierDenominator,
                                                                        null, true);

            multipierDenominator.LabelFunc = SoftpanelResources.Methods.MultiplierDenominator;
            multipierDenominator.Units = Units.NoUnits;
            AddValue(multipierDenominator);
            //Minimum Frequency
            NumericParamValue loMinFreq = new NumericParamValue(Data,NameStrings.SysLOMinFreq,
                                                                   null, true);

            loMinFreq.LabelFunc = SoftpanelResources.Methods.MinFreq;
            // The system frequency limits take the frequency unit terminations.
            loMinFreq.Units = UnitTerminations.FrequencyUnits;
            AddValue(loMinFreq);
            //Maximum Frequency
            NumericParamValue loMaxFreq = new NumericParamValue(Data,NameStrings.SysLOMaxFreq,
                                                                   null, true);

            loMaxFreq.LabelFunc = SoftpanelResources.Methods.MaxFreq;
            loMaxFreq.Units = UnitTerminations.FrequencyUnits;
            AddValue(loMaxFreq);
            //Command Set
            EnumParamValue commandset = new EnumParamValue(Data,NameStrings.SysCommandSet);
            // The system command set chooser reuses the DUT section's label text.
            commandset.LabelFunc = SoftpanelResources.Methods.CommandSet;
            AddValue(commandset);

            // This reads the system LO's own command set, so the system string fields lock on the
            // system LO's SCPI setting, not the DUT LO's.
            IEnumParameter sysCommandSet = Data.SafeGet<IEnumParameter>(NameStrings.SysCommandSet);
            //Power Prefix
            var sysPowerPrefix = new StringParamValue(this.Data,NameStrings.SysPowerPrefix);
            sysPowerPrefix.LabelFunc = SoftpanelResources.Methods.PowerPrefix;
            // Read-only exactly when the system command set is SCPI; sysCommandSet is passed as
            // the parameter this modifier is tied to.
            sysPowerPrefix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                    pv.IsReadOnly =
                                                                    (NoiseFigureEnums.CommandSet)sysCommandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                    new object[] { sysCommandSet });
            AddValue(sysPowerPrefix);
            //Power Suffix
            var sysPowerSuffix = new StringParamValue(this.Data,NameStrings.SysPowerSuffix);
            sysPowerSuffix.LabelFunc = SoftpanelResources.Methods.PowerSuffix;
            // Same system-side SCPI rule for the power suffix.
            sysPowerSuffix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                    pv.IsReadOnly =
                                                                    (NoiseFigureEnums.CommandSet)sysCommandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                    new object[] { sysCommandSet });
            AddValue(sysPowerSuffix);
            //Freq Prefix
            var sysFreqPrefix = new StringParamValue(this.Data,NameStrings.SysFreqPrefix);
            sysFreqPrefix.LabelFunc = SoftpanelResources.Methods.FreqPrefix;
            // Same system-side SCPI rule for the frequency prefix.
            sysFreqPrefix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                   pv.IsReadOnly =
                                                                   (NoiseFigureEnums.CommandSet)sysCommandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                   new object[] { sysCommandSet });
            AddValue(sysFreqPrefix);
            //Freq Suffix
            var sysFreqSuffix = new StringParamValue(this.Data,NameStrings.SysFreqSuffix);
            sysFreqSuffix.LabelFunc = SoftpanelResources.Methods.FreqSuffix;
            // Same system-side SCPI rule for the frequency suffix.
            sysFreqSuffix.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                   pv.IsReadOnly =
                                                                   (NoiseFigureEnums.CommandSet)sysCommandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                   new object[] { sysCommandSet });
            AddValue(sysFreqSuffix);
            //Auxiliary
            var sysAuxiliary = new StringParamValue(this.Data,NameStrings.SysAuxiliary);
            sysAuxiliary.LabelFunc = SoftpanelResources.Methods.Auxiliary;
            // Same system-side SCPI rule for the auxiliary string.
            sysAuxiliary.Modifier = new ValueModifier<ParamValue>(pv =>
                                                                  pv.IsReadOnly =
                                                                  (NoiseFigureEnums.CommandSet)sysCommandSet.Value == NoiseFigureEnums.CommandSet.SCPI,
                                                                  new object[] { sysCommandSet });
            AddValue(sysAuxiliary);

            #endregion
        }

        /// <summary>
        /// Status table with a fixed two rows: row 0 is the DUT LO and row 1 is the system
        /// downconverter LO.
        /// </summary>
        private void AddLOStatusTable()
        {
            // RowCountFunction always returns 2 and does not depend on how many devices the pool
            // holds.
            var loStatusTable = new LocalDataTable("loStatusTable")
            {
                RowCountFunction = () => 2
            };
            AddValue(loStatusTable);
            loStatusTable.AddColumn(new TableResultColumn("RowHeaders")
            {
                GetFunction = (i) => (i == 0) ? SoftpanelResources.NfigDutLORowHeader : SoftpanelResources.NfigSysdownconvLORowHeader
            });
            // The address column has an empty label; each cell is computed by GetAddress for its
            // row, which also updates that row's cached address.
            loStatusTable.AddColumn(new TableResultColumn("ExtLOAddress")
            {
                LabelFunction = () => string.Empty,
                GetFunction = (i) => GetAddress(i)
            });
        }

        /// <summary>
        /// Returns the display text for status row i (0 for DUT LO, 1 for system LO), either
        /// "manufacturer model serial address" or "None", and may update that row's cached address
        /// first.
        /// </summary>
        private string GetAddress(int i)
        {
            // Starts from the DUT LO; only i == 1 switches to the system LO, and a missing
            // controller gives null for either row.
            IExtLO extLO = _extLOController != null ? _extLOController.DUTLO : null;
            string thisAddressCopy = string.Empty;
            // Stays true unless the cached address should be kept as it is; while true,
            // thisAddressCopy is written into the cache below.
            bool memOldAddress = true;
            if (i == 1)
            { extLO = _extLOController != null ? _extLOController.SysLO : null; }

            if (extLO == null)
            {
                // No LO object means the cache for this row becomes "None".
                thisAddressCopy = "None";
            }
            else if (!string.IsNullOrEmpty(extLO.ParameterGroup.Address))
            {
                // A non-empty address on the LO's parameter group always replaces the cached one.
                thisAddressCopy = extLO.ParameterGroup.Address;
            }
            else
            {
                // With an empty live address, the row falls back to its previously cached address.
                string memInstAddress = (i == 0) ? _dutLOAddressCopy : _sysLOAddressCopy;

                // Despite the name, this stays true when the cached address is NOT among the first
                // _extLOPool.Count entries of _visaAddressList, and is cleared when a match is
                // found.
                bool memIsFound = true;
                for (int j = 0; j < _extLOPool.Count; j++)
                {
                    // Example: if the cache holds address A and the VISA list holds B then A, the
                    // loop stops at j = 1 and the cached A is kept.
                    if (memInstAddress.Equals(_visaAddressList[j].Value))
                    {
                        memIsFound = false;
                        break;
                    }
                }
                if (memIsFound)
                {
                    // The cached address matched no device, so the cache for this row is reset to
                    // "None".
                    thisAddressCopy = "None";
                }
                else
                {
                    // The cached address still matches a device, so the cache write below is
                    // skipped and the old value stays.
                    memOldAddress = false;
                }

            }

            if (memOldAddress)
            {
                if (i == 0)
                {
                    // Only row 0 writes the DUT cache; any other row index writes the system LO
                    // cache.
                    _dutLOAddressCopy = thisAddressCopy;
                }
                else
                {
                    _sysLOAddressCopy = thisAddressCopy;
                }
            }

            // Get string to display on the screen
            string address = i == 0 ? _dutLOAddressCopy : _sysLOAddressCopy;

            // List item
            string str = "None";

            // -1 means the cached address matches none of the first _extLOPool.Count VISA entries,
            // and the result stays "None".
            int index = -1;
            for (int j = 0; j < _extLOPool.Count; j++)
            {
                // The first matching position is used, and that same position indexes the
                // manufacturer, model and serial number lists.
                if (address.Equals(_visaAddressList[j].Value))
                {
                    index = j;
                    break;
                }
            }

            if (index != -1)
            {
                // Concatenate Manufacturer/Model/SN
                StringBuilder sb = new StringBuilder();
                // Example: a match at index 2 joins entry 2 of each list with single spaces,
                // giving "manufacturer model serial address".
                sb.Append(_manufacturerList[index].Value);
                sb.Append(" ");
                sb.Append(_modelList[index].Value);
                sb.Append(" ");
                sb.Append(_snList[index].Value);
                sb.Append(" ");
                sb.Append(address);
                str = sb.ToString();
            }

            // When there is no match, such as a cached "None" that is not in the list, the literal
            // "None" is returned.
            return str;
        }
    }
}
