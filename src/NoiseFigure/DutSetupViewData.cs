/*
 * Builds the soft-panel data for the noise-figure DUT setup table. It binds measurement parameters
 * by key and registers display values for the DUT, the system downconverter, the analyzer, the
 * frequency diagram and, when the measurement supports it, the signal path table. Each dependency
 * value watches some parameters, and its ChangedAction either changes which rows are visible or
 * recomputes read-only frequencies held in local parameters. Because the update methods look rows
 * up in base.Values by key, each Add method registers its rows first and then calls its update
 * once directly. The constructor fixes this order: fields first, then values.
 */
namespace Xsa.Presentation.NoiseFigure
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Application.ResourceCatalog;
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;
    using Agilent.SA.Types;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.NoiseFigure;
    using Keysight.XFramework;
    using FreqMode = Agilent.SA.Measurements.NoiseFigure.NoiseFigureEnums.FreqMode;

    #endregion // Using Directives

    /// <summary>
    /// Data class that contains the table items.
    /// </summary>
    internal partial class DutSetupViewData : ViewData
    {
        #region Fields

        /// <summary>
        /// Keys for the five local, read-only system-downconverter frequency parameters.
        /// UpdateSysDownconvFreqValueVisibility looks rows up in base.Values by these same strings,
        /// so each parameter's Key must stay equal to its constant.
        /// </summary>
        private const string LocalIFStartFreqSystDownconv = "LocalIFStartFreqSystDownconv";
        private const string LocalIFStopFreqSystDownconv = "LocalIFStopFreqSystDownconv";
        private const string LocalLOStartFreqSystDownconv = "LocalLOStartFreqSystDownconv";
        private const string LocalLOStopFreqSystDownconv = "LocalLOStopFreqSystDownconv";
        private const string LocalIFFixedFreqSystDownconv = "LocalIFFixedFreqSystDownconv";
        /// <summary>
        /// Keys for the six local, read-only list-mode DUT frequency parameters.
        /// UpdateListModeDutFreqValueVisibility looks rows up in base.Values by these strings, so
        /// each one must match the Key given in AddListModeFreqValues.
        /// </summary>
        private const string ListRFStartFreqDut = "ListRFStartFreqDut";
        private const string ListRFStopFreqDut = "ListRFStopFreqDut";
        private const string ListLOStartFreqDut = "ListLOStartFreqDut";
        private const string ListLOStopFreqDut = "ListLOStopFreqDut";
        private const string ListIFStartFreqDut = "ListIFStartFreqDut";
        private const string ListIFStopFreqDut = "ListIFStopFreqDut";
        /// <summary>
        /// The constructor fills these from base.Data before any value is added, because the
        /// modifiers, computed values and update methods registered later read them.
        /// </summary>
        private IEnumParameter _freqMode;
        private IEnumParameter _dut;
        private IEnumParameter _dutLOFreqMode;
        private IEnumParameter _upcSideband;
        private IEnumParameter _downconvSideband;
        /// <summary>
        /// Only the SysLOPower modifier reads this flag. When it is false, that row is read-only.
        /// </summary>
        private IBooleanParameter _systemDownconv;
        /// <summary>
        /// Its LOControlOn value sends UpdateSysDownconvFreqValues into the external-LO branch. It
        /// also selects which local rows UpdateSysDownconvFreqValueVisibility shows in Sweep and
        /// List modes.
        /// </summary>
        private IEnumParameter _sysDownconvLOFreqMode;
        private IEnumParameter _sysDownconvSideband;
        /// <summary>
        /// Passed as the second Resolve argument when the system LO is not externally controlled.
        /// The IF fixed frequency on the next line takes that place when it is controlled.
        /// </summary>
        private IFrequencyParameter _sysDownconvLOFixedFreq;
        private IFrequencyParameter _sysDownconvIFFixedFreq;
        /// <summary>
        /// These parameters are created in memory by AddSysDownconvFreqValues and are not fetched
        /// from base.Data. UpdateSysDownconvFreqValues is the only code that writes them.
        /// </summary>
        private IFrequencyParameter _localIFStartFreqSysDownconv;
        private IFrequencyParameter _localIFStopFreqSysDownconv;
        private IFrequencyParameter _localLOStartFreqSysDownconv;
        private IFrequencyParameter _localLOStopFreqSysDownconv;
        private IFrequencyParameter _localIFFixedFreqSysDownconv;
        /// <summary>
        /// These are created in memory by AddListModeFreqValues. UpdateListModeDutFreqValues writes
        /// them from the first and last entries of the RF, LO and IF frequency lists.
        /// </summary>
        private IFrequencyParameter _listRFStartFreqDut;
        private IFrequencyParameter _listRFStopFreqDut;
        private IFrequencyParameter _listLOStartFreqDut;
        private IFrequencyParameter _listLOStopFreqDut;
        private IFrequencyParameter _listIFStartFreqDut;
        private IFrequencyParameter _listIFStopFreqDut;
        /// <summary>
        /// Their Value arrays are read by index. UpdateListModeDutFreqValues treats a null or empty
        /// array as 0.0 for both endpoints.
        /// </summary>
        private IListParameter _rfFrequencyList;
        private IListParameter _loFrequencyList;
        private IListParameter _ifFrequencyList;
        /// <summary>
        /// This field and the three after it are assigned only when _signalPathConfig is not null.
        /// The signal path helpers at the end of the class read them.
        /// </summary>
        private IEnumParameter _signalPath;
        /// <summary>
        /// Both result lists are indexed by the integer value of a signal path enum entry in
        /// GetAtten and GetUncertainty.
        /// </summary>
        private IListParameter _signalPathCfgAttenResults;
        private IListParameter _signalPathCfgUncertResults;
        private IDoubleParameter _userDefinedUncertainty;
        /// <summary>
        /// Fetched through GetInterface. The constructor checks it for null before fetching the
        /// signal path parameters and adding their values.
        /// </summary>
        private INoiseFigureSignalPathConfig _signalPathConfig;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DutSetupViewData"/> class.
        /// </summary>
        /// <param name="meas">The current measurement.</param>
        /// <param name="info">The value information for this class.</param>
        /// <param name="serviceContext">Service Context object.</param>
        public DutSetupViewData(IMeasurementEx meas, ValuesInfo info,  Keysight.XFramework.Common.ServiceContext serviceContext )
            : base(meas, info, serviceContext)
        {
            // The fields must be fetched before the Add methods run. Those methods call update
            // methods at once, and the update methods dereference _dut, _freqMode, _dutLOFreqMode
            // and _sysDownconvLOFreqMode.
            this._freqMode = base.Data.SafeGet<IEnumParameter>(NameStrings.FrequencyMode);
            this._dut = base.Data.SafeGet<IEnumParameter>("DUT");
            this._dutLOFreqMode = base.Data.SafeGet<IEnumParameter>("LOFreqMode");
            this._downconvSideband = base.Data.SafeGet<IEnumParameter>("DownconvSideband");
            this._upcSideband = base.Data.SafeGet<IEnumParameter>("UpConvSideband");
            this._systemDownconv = base.Data.SafeGet<IBooleanParameter>("SysDownConv");
            this._sysDownconvLOFreqMode = base.Data.SafeGet<IEnumParameter>(Agilent.SA.Names.NFSysLOFreqMode);
            this._sysDownconvSideband = base.Data.SafeGet<IEnumParameter>("SystDownConvSideband");
            this._sysDownconvLOFixedFreq = base.Data.SafeGet<IFrequencyParameter>("LOFixedFreqSystDownConv");
            this._sysDownconvIFFixedFreq = base.Data.SafeGet<IFrequencyParameter>("IFFixedFreqSystDownConv");
            this._rfFrequencyList = base.Data.SafeGet<IListParameter>(NameStrings.RFFrequencyList);
            this._loFrequencyList = base.Data.SafeGet<IListParameter>(NameStrings.LOFrequencyList);
            this._ifFrequencyList = base.Data.SafeGet<IListParameter>(NameStrings.IFFrequencyList);
            // The null check further down depends on this result. When it is null, the signal path
            // fields stay unassigned and no signal path values are added.
            this._signalPathConfig = meas.GetInterface<INoiseFigureSignalPathConfig>();

            // When the NF2FPLicense flag is true, the DUT profile selector and the profile
            // calibration values are added ahead of every other value.
            bool nf2fp = base.Data.SafeGetValue<bool>(NameStrings.NF2FPLicense);
            if (nf2fp)
            {
                this.AddDutProfile();
                this.AddProfileCalibration();
            }

            // The same variable is reused for three EnumParamValue rows, each bound by key to an
            // enum parameter and given its own label function.
            EnumParamValue paramValue = new EnumParamValue(base.Data, "Diagram");
            paramValue.LabelFunc = SoftpanelResources.Methods.DiagramTitle;
            base.AddValue(paramValue);
            paramValue = new EnumParamValue(base.Data, NameStrings.FrequencyMode);
            paramValue.LabelFunc = SoftpanelResources.Methods.FreqMode;
            base.AddValue(paramValue);
            paramValue = new EnumParamValue(base.Data, "Context");
            paramValue.LabelFunc = SoftpanelResources.Methods.NoiseFigureContext;
            base.AddValue(paramValue);

            // The order matters. AddDutFreqValues calls UpdateDutFreqValueVisibility, which ends
            // in UpdateListModeDutFreqValueVisibility, so the list-mode rows must already exist.
            // AddDutFreqValues guarantees this by calling AddListModeFreqValues before its first
            // update.
            this.AddDutValues();
            this.AddSysDownconvValues();
            this.AddAnalyzerValues();
            this.AddDutFreqValues();
            this.AddSysDownconvFreqValues();
            this.AddFreqDiagramValues();

            if (this._signalPathConfig != null)
            {
                // These fetches sit inside the null check, so measurements without the signal path
                // interface never look up these keys.
                this._signalPath = base.Data.SafeGet<IEnumParameter>(NameStrings.SignalPathConfig);

                this._signalPathCfgAttenResults = base.Data.SafeGet<IListParameter>(NameStrings.SignalPathConfigAttenResults);
                this._signalPathCfgUncertResults = base.Data.SafeGet<IListParameter>(NameStrings.SignalPathConfigUncertaintyResults);

                this._userDefinedUncertainty = base.Data.SafeGet<IDoubleParameter>(NameStrings.UserDefinedUncert);

                this.AddSignalPathConfigValues();
            }
        }
        #endregion // Constructors

        #region Members

        /// <summary>
        /// Adds the DUT profile.
        /// </summary>
        private void AddDutProfile()
        {
            // Maps the enum values 1 to 12 to labels. For example, value 3 maps to a LabelProvider
            // that returns "DUT 3".
            Dictionary<object, LabelProvider> profileDict = new Dictionary<object, LabelProvider>();
            for (int index = 1; index <= 12; index++)
            {
                // The loop copies index into j so that each lambda captures its own variable. A C#
                // for-loop variable is shared by all iterations, so capturing index directly would
                // make every label read "DUT 13" once the loop has finished.
                int j = index;
                profileDict.Add(index, new LabelProvider { LabelFunc = () => string.Format("DUT {0}", j) });
            }

            // This EnumParamValue overload takes profileDict, which supplies the labels for values
            // 1 to 12 of the SelectDutProfile parameter.
            EnumParamValue dutSelect = new EnumParamValue(base.Data, NameStrings.SelectDutProfile, profileDict);
            dutSelect.LabelFunc = SoftpanelResources.Methods.DutProfile;
            base.AddValue(dutSelect);
        }

        /// <summary>
        /// Adds the profile calibration.
        /// </summary>
        private void AddProfileCalibration()
        {
            // Adds one on/off row per element of the boolean array. Each key is ProfileCalOnOff
            // followed by a 1-based index, so element 0 gets the name with "1" appended.
            var profileCalOnOffArray = base.Data.SafeGet<IBooleanParameterArray>(NameStrings.ProfileCalOnOff);
            for (var i = 0; i < profileCalOnOffArray.Size; i++)
            {
                base.AddValue(new BooleanParamValue(profileCalOnOffArray[i], NameStrings.ProfileCalOnOff + (i + 1).ToString(), BoolLabelType.OnOff));
            }
            var selectAll = new ActionValue("SelectAllProfile");
            selectAll.LabelFunc = SoftpanelResources.Methods.SelectAllDutProfile;
            // The select and deselect actions capture the array and read its Size only when they
            // run. They loop over every element and write true, or false, to each one.
            selectAll.Action = () =>
            {
                for (var i = 0; i < profileCalOnOffArray.Size; i++)
                {
                    profileCalOnOffArray[i].Value = true;
                }
            };
            base.AddValue(selectAll);
            var deselectAll = new ActionValue("UnselectAllProfile");
            deselectAll.LabelFunc = SoftpanelResources.Methods.DeselectAllDutProfile;
            deselectAll.Action = () =>
            {
                for (var i = 0; i < profileCalOnOffArray.Size; i++)
                {
                    profileCalOnOffArray[i].Value = false;
                }
            };
            base.AddValue(deselectAll);

            // The calibration interface is fetched once, here. The two actions below call
            // CalibrateProfiles and ClearProfileCalData on that instance whenever they are
            // triggered.
            var calibration = base.Measurement.GetInterface<INoiseFigureCalProfile>();
            var calProfile = new ActionValue("CalProflies");
            calProfile.LabelFunc = SoftpanelResources.Methods.CalibrateProfiles;
            calProfile.Action = () => calibration.CalibrateProfiles();
            base.AddValue(calProfile);
            var clearProfile = new ActionValue("ClearProfileCalData");
            clearProfile.LabelFunc = SoftpanelResources.Methods.ClearProfileCalData;
            clearProfile.Action = () => calibration.ClearProfileCalData();
            base.AddValue(clearProfile);
        }

        /// <summary>
        /// Adds values that are related to the DUT.
        /// </summary>
        private void AddDutValues()
        {
            EnumParamValue paramValue = new EnumParamValue(base.Data, "DUT");
            paramValue.LabelFunc = SoftpanelResources.Methods.DutTitle;
            base.AddValue(paramValue);

            // A read-only annotation that lists _dut and both sideband parameters as dependencies.
            // GetFunction returns the text of the sideband that matches the DUT type, and returns
            // an empty string for any other type.
            ComputedValue<string> dutSidebandAnnot = new ComputedValue<string>(
                base.Data, "DutSidebandAnnot", true, this._dut, this._upcSideband, this._downconvSideband)
            {
                LabelFunc = SoftpanelResources.Methods.Sideband,
                GetFunction = () =>
                {
                    string result = string.Empty;
                    // Only DownConv and UpConv have cases here. Any other DUTTypes value leaves
                    // result empty, and the modifier below hides the annotation in those cases.
                    switch ((DUTTypes)this._dut.Value)
                    {
                        case DUTTypes.DownConv:
                            result = this._downconvSideband.Value.ToString();
                            break;

                        case DUTTypes.UpConv:
                            result = this._upcSideband.Value.ToString();
                            break;
                    }

                    return result;
                },
                Modifier = new ValueModifier<ComputedValue<string>>(pv =>
                {
                    // The modifier is registered with _dut and sets IsVisible to true only for the
                    // two converter DUT types.
                    DUTTypes dutType = (DUTTypes)this._dut.Value;
                    pv.IsVisible = (dutType == DUTTypes.DownConv || dutType == DUTTypes.UpConv);
                }, this._dut)
            };
            base.AddValue(dutSidebandAnnot);

            paramValue = new EnumParamValue(base.Data, "DownconvSideband");
            paramValue.LabelFunc = SoftpanelResources.Methods.Sideband;
            base.AddValue(paramValue);

            // Starts hidden. UpdateDutSidebandVisibility then shows exactly one of the two
            // sideband rows when the DUT is a downconverter or an upconverter.
            paramValue = new EnumParamValue(base.Data, "UpConvSideband");
            paramValue.LabelFunc = SoftpanelResources.Methods.Sideband;
            paramValue.IsVisible = false;
            base.AddValue(paramValue);

            // Reruns the sideband visibility logic whenever _dut changes. The direct call after it
            // applies the same logic to the current DUT type straight away.
            base.AddValue(new DependencyValue(base.Data, "DutSidebandDep", true, this._dut)
            {
                ChangedAction = () => this.UpdateDutSidebandVisibility()
            });

            // Both sideband rows must be registered before this call, because
            // UpdateDutSidebandVisibility casts them out of base.Values by key.
            this.UpdateDutSidebandVisibility();

            paramValue = new EnumParamValue(base.Data, "LOFreqMode");
            paramValue.LabelFunc = SoftpanelResources.Methods.LOMode;
            base.AddValue(paramValue);

            BooleanParamValue booleanParamValue = new BooleanParamValue(base.Data, "LOControlOnOff");
            booleanParamValue.InitLabelType = BoolLabelType.OnOff;
            booleanParamValue.LabelFunc = SoftpanelResources.Methods.ExtLOControl;
            base.AddValue(booleanParamValue);

            // LO power in dBm with scpiAccuracy set. The modifier watches _dut and makes the row
            // read-only when the DUT type is None.
            NumericParamValue numericParamValue = new NumericParamValue(
                base.Data, NameStrings.LOPower, scpiAccuracy: true);
            numericParamValue.LabelFunc = SoftpanelResources.Methods.LOPower;
            numericParamValue.Units = UnitTerminations.AntennaAmpUnitTable[AntennaAmplitudeUnit.Dbm];
            numericParamValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsReadOnly = (DUTTypes)this._dut.Value == DUTTypes.None;
            }, this._dut);
            base.AddValue(numericParamValue);
        }

        /// <summary>
        /// Adds Sys Down conversion Values.
        /// </summary>
        private void AddSysDownconvValues()
        {
            // The on/off row for the system downconverter. Its parameter, held in _systemDownconv,
            // controls whether the system LO power row below can be edited.
            BooleanParamValue booleanParamValue = new BooleanParamValue(
                base.Data, "SysDownConv");
            booleanParamValue.InitLabelType = BoolLabelType.OnOff;
            booleanParamValue.LabelFunc = SoftpanelResources.Methods.NoiseFigureSysDownConv;
            base.AddValue(booleanParamValue);

            EnumParamValue paramValue = new EnumParamValue(base.Data, "SystDownConvSideband");
            paramValue.LabelFunc = SoftpanelResources.Methods.Sideband;
            base.AddValue(paramValue);

            paramValue = new EnumParamValue(base.Data, Agilent.SA.Names.NFSysLOFreqMode);
            paramValue.LabelFunc = SoftpanelResources.Methods.LOMode;
            base.AddValue(paramValue);

            booleanParamValue = new BooleanParamValue(base.Data, NameStrings.SysLOControlOnOff);
            booleanParamValue.InitLabelType = BoolLabelType.OnOff;
            booleanParamValue.LabelFunc = SoftpanelResources.Methods.ExtLOControl;
            base.AddValue(booleanParamValue);

            NumericParamValue numericParamValue = new NumericParamValue(
                base.Data, NameStrings.SysLOPower, scpiAccuracy: true);
            numericParamValue.LabelFunc = SoftpanelResources.Methods.LOPower;
            numericParamValue.Units = UnitTerminations.AntennaAmpUnitTable[AntennaAmplitudeUnit.Dbm];
            // This modifier is registered with _systemDownconv. It makes SysLOPower read-only
            // whenever the system downconverter is off.
            numericParamValue.Modifier = new ValueModifier<ParamValue>(pv =>
            {
                pv.IsReadOnly = !this._systemDownconv.Value;
            }, this._systemDownconv);
            base.AddValue(numericParamValue);
        }

        /// <summary>
        /// Adds Analyzer Values.
        /// </summary>
        private void AddAnalyzerValues()
        {
            // Analyzer rows are added through base-class helpers, keyed by the parameter names.
            // Those same names are fetched again below to feed the annotations.
            base.AddOnOffValue("Internal Preamp", SoftpanelResources.Methods.InternalPreamp);
            base.AddAutoManualValue("Internal Preamp Auto", SoftpanelResources.Methods.InternalPreampAuto);
            base.AddNumericValue("Mechanical Atten", UnitTerminations.DbUnits, SoftpanelResources.Methods.MechanicalAttenuation);
            base.AddNumericValue("Resolution Band Width", UnitTerminations.FrequencyUnits, SoftpanelResources.Methods.ResBw);
            base.AddNumericValue("Sweep Time", UnitTerminations.TimeUnits, SoftpanelResources.Methods.AverageTimePoint);
            base.AddNumericValue("Sweep Points", Units.NoUnits, SoftpanelResources.Methods.Points);

            // Each annotation is a string built from one parameter it depends on. For example, an
            // attenuation of 10 is shown as "10 dB", and the preamp flag is shown as "On" or
            // "Off".
            var intPreamp = base.Data.SafeGet<IBooleanParameter>("Internal Preamp");
            ComputedValue<string> annotIntPa = new ComputedValue<string>(
                base.Data, "IntPreampAnnot", true, intPreamp)
            {
                LabelFunc = SoftpanelResources.Methods.IntPA,
                GetFunction = () => intPreamp.Value ? "On" : "Off"
            };
            base.AddValue(annotIntPa);
            var atten = base.Data.SafeGet<IDoubleParameter>("Mechanical Atten");
            ComputedValue<string> annotAtten = new ComputedValue<string>(
                base.Data, "AttenAnnot", true, atten)
            {
                LabelFunc = SoftpanelResources.Methods.AnnotBar_Atten,
                GetFunction = () => atten.Value + " dB"
            };
            base.AddValue(annotAtten);
            var bw = base.Data.SafeGet<IFrequencyParameter>("Resolution Band Width");
            ComputedValue<string> annotRbw = new ComputedValue<string>(
                base.Data, "RbwAnnot", true, bw)
            {
                LabelFunc = SoftpanelResources.Methods.BW,
                GetFunction = () => NumericStringFormatter.DoubleToFrequencyString(bw.Value, 1, false) + " " + NumericStringFormatter.FreqUnitString(bw.Value)
            };
            base.AddValue(annotRbw);
        }

        /// <summary>
        /// Adds the DUT frequency values.
        /// </summary>
        private void AddDutFreqValues()
        {
            // The three label functions are shared by every start, stop and fixed row added here.
            // Visibility, not the label, tells the RF, LO and IF rows apart.
            Func<string> startLabelFunc = SoftpanelResources.Methods.Start;
            Func<string> stopLabelFunc = SoftpanelResources.Methods.Stop;
            Func<string> fixedLabelFunc = SoftpanelResources.Methods.Fixed;
            // These fourteen rows are all editable and bound by key. UpdateDutFreqValueVisibility
            // decides which of them appear for each combination of frequency mode, DUT type and LO
            // mode.
            this.AddFreqValue("RFFreqStart", startLabelFunc);
            this.AddFreqValue("RFFreqStop", stopLabelFunc);
            this.AddFreqValue("RFFixedFreq", fixedLabelFunc);
            this.AddFreqValue("LOFreqStart", startLabelFunc);
            this.AddFreqValue("LOFreqStop", stopLabelFunc);
            this.AddFreqValue("LOFixedFreqDownConv", fixedLabelFunc);
            this.AddFreqValue("LOFixedFreqUpConv", fixedLabelFunc);
            this.AddFreqValue(Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage, fixedLabelFunc);
            this.AddFreqValue("IFFreqStart", startLabelFunc);
            this.AddFreqValue("IFFreqStop", stopLabelFunc);
            this.AddFreqValue("IFFixedFreqAmplifier", fixedLabelFunc);
            this.AddFreqValue("IFFixedFreqDownConv", fixedLabelFunc);
            this.AddFreqValue("IFFixedFreqUpConv", fixedLabelFunc);
            this.AddFreqValue(Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage, fixedLabelFunc);

            // This must come before the visibility update below, because that update ends by
            // setting visibility on the list-mode rows this call registers.
            this.AddListModeFreqValues();

            // Reruns the DUT frequency visibility logic when the DUT type, the DUT LO mode or the
            // frequency mode changes.
            base.AddValue(new DependencyValue(
                base.Data, "DutFreqVisibilityDep", true, this._dut, this._dutLOFreqMode, this._freqMode)
            {
                ChangedAction = () => this.UpdateDutFreqValueVisibility()
            });

            this.UpdateDutFreqValueVisibility();
        }

        /// <summary>
        /// Adds the Sys Down converion Frequency values.
        /// </summary>
        private void AddSysDownconvFreqValues()
        {
            Func<string> startLabelFunc = SoftpanelResources.Methods.Start;
            Func<string> stopLabelFunc = SoftpanelResources.Methods.Stop;
            Func<string> fixedLabelFunc = SoftpanelResources.Methods.Fixed;
            // The two system-downconverter fixed frequencies are editable rows bound by key. The
            // five local parameters created next are shown read-only and hold derived values.
            this.AddFreqValue("IFFixedFreqSystDownConv", fixedLabelFunc);
            this.AddFreqValue("LOFixedFreqSystDownConv", fixedLabelFunc);

            // Local parameters start disabled. They use Complex(11, 0) accuracy, the "{0:A13}Hz"
            // format and save/recall type None. The update method enables each one only for the
            // moment it writes the value.
            this._localIFStartFreqSysDownconv = new FrequencyParameter()
            {
                Key = LocalIFStartFreqSystDownconv,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._localIFStopFreqSysDownconv = new FrequencyParameter()
            {
                Key = LocalIFStopFreqSystDownconv,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._localLOStartFreqSysDownconv = new FrequencyParameter()
            {
                Key = LocalLOStartFreqSystDownconv,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._localLOStopFreqSysDownconv = new FrequencyParameter()
            {
                Key = LocalLOStopFreqSystDownconv,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            // Unlike the four parameters above it, this one is not given Enabled,
            // DefaultEnableState or a save/recall type here. UpdateSysDownconvFreqValues sets
            // Enabled to false after each write in Fixed mode.
            this._localIFFixedFreqSysDownconv = new FrequencyParameter()
            {
                Key = LocalIFFixedFreqSystDownconv,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz"
            };

            // The IParameter overload of AddFreqValue makes these rows read-only, so users see the
            // derived values but cannot edit them.
            this.AddFreqValue(this._localIFStartFreqSysDownconv, startLabelFunc);
            this.AddFreqValue(this._localIFStopFreqSysDownconv, stopLabelFunc);
            this.AddFreqValue(this._localLOStartFreqSysDownconv, startLabelFunc);
            this.AddFreqValue(this._localLOStopFreqSysDownconv, stopLabelFunc);
            this.AddFreqValue(this._localIFFixedFreqSysDownconv, fixedLabelFunc);

            // Visibility depends only on the frequency mode and the system LO mode, so it has its
            // own dependency, separate from the value recomputation below.
            base.AddValue(new DependencyValue(
                base.Data, "SysDownconvVisibilityDep", true, this._freqMode, this._sysDownconvLOFreqMode)
            {
                ChangedAction = () => this.UpdateSysDownconvFreqValueVisibility()
            });

            this.UpdateSysDownconvFreqValueVisibility();

            // The dependency list mixes parameter objects with keys given as names, including
            // IFFrequencyList and MeasFreqList. It recomputes the local frequencies whenever the
            // sideband, either fixed frequency, those lists, the frequency mode or the system LO
            // mode changes.
            base.AddValue(new DependencyValue(
               base.Data, "SysDownconvFreqValueDep", true, this._sysDownconvSideband, this._sysDownconvIFFixedFreq, this._sysDownconvLOFixedFreq, NameStrings.IFFrequencyList, NameStrings.MeasFreqList, this._freqMode, this._sysDownconvLOFreqMode)
            {
                ChangedAction = () => this.UpdateSysDownconvFreqValues()
            });

            // Run once directly so the local read-only frequencies hold computed values before any
            // watched parameter changes.
            this.UpdateSysDownconvFreqValues();
        }

        /// <summary>
        /// Adds values that are used in the frequency diagram.
        /// </summary>
        private void AddFreqDiagramValues()
        {
            // Flags for the frequency diagram. IsFixedLO is true when the DUT LO mode is
            // LOControlOff, and IsFixedMode is true when the frequency mode is Fixed.
            base.AddValue(new ComputedValue<bool>(base.Data, "IsFixedLO", true, "LOFreqMode")
            {
                GetFunction = () => (ExtLOMode)this._dutLOFreqMode.Value == ExtLOMode.LOControlOff 
            });

            base.AddValue(new ComputedValue<bool>(base.Data, "IsFixedMode", true, NameStrings.FrequencyMode)
            {
                GetFunction = () => (FreqMode)this._freqMode.Value == FreqMode.Fixed
            });

            // The diagram frequencies delegate to NoiseFigureFunctions helpers that read
            // base.Data. Each one names the keys it depends on, so it is recomputed when those
            // entries change.
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramLOFixed", true,
                "LOFixedFreqDownConv", "LOFixedFreqUpConv")
            {
                GetFunction = () => NoiseFigureFunctions.GetCurrentLOFixedFreq(base.Data).Value
            });
            
            // The LO start and stop diagram values both depend on the LO frequency list alone. The
            // IF and RF pairs below follow the same pattern with their own lists.
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramLOStart", true, NameStrings.LOFrequencyList)
            {
                GetFunction = () => NoiseFigureFunctions.GetLOStartFrequency(base.Data)
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramLOStop", true, NameStrings.LOFrequencyList)
            {
                GetFunction = () => NoiseFigureFunctions.GetLOStopFrequency(base.Data)
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramIFFixed", true,
                "IFFixedFreqDownConv", "IFFixedFreqUpConv")
            {
                GetFunction = () => NoiseFigureFunctions.GetCurrentIFFixedFreq(base.Data).Value
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramIFStart", true, NameStrings.IFFrequencyList)
            {
                GetFunction = () => NoiseFigureFunctions.GetIFStartFrequency(base.Data)
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramIFStop", true, NameStrings.IFFrequencyList)
            {
                GetFunction = () => NoiseFigureFunctions.GetIFStopFrequency(base.Data)
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramRFFixed", true, "RFFixedFreq")
            {
                GetFunction = () => NoiseFigureFunctions.GetRFFixedFrequency(base.Data)
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramRFStart", true, NameStrings.RFFrequencyList)
            {
                GetFunction = () => NoiseFigureFunctions.GetRFStartFrequency(base.Data)
            });
            
            base.AddValue(new ComputedValue<double>(
                base.Data, "FreqDiagramRFStop", true, NameStrings.RFFrequencyList)
            {
                GetFunction = () => NoiseFigureFunctions.GetRFStopFrequency(base.Data)
            });
        }

        /// <summary>
        /// Adds the frequency value.
        /// </summary>
        /// <param name="key">The measurement data key.</param>
        /// <param name="labelFunc">The function that will return this label.</param>
        private void AddFreqValue(string key, Func<string> labelFunc)
        {
            // An editable frequency row bound to an existing measurement parameter by key, with
            // scpiAccuracy set and frequency units attached.
            base.AddValue(
                new NumericParamValue(base.Data, key, scpiAccuracy: true) { LabelFunc = labelFunc, Units = UnitTerminations.FrequencyUnits });
        }

        /// <summary>
        /// Adds a frequency value.
        /// </summary>
        /// <param name="param">The parameter.</param>
        /// <param name="lblFunc">The function that will return this label.</param>
        private void AddFreqValue(IParameter param, Func<string> lblFunc)
        {
            // A row for a parameter object rather than a key. The null second argument and
            // IsReadOnly true are used for the derived local parameters, which users cannot edit.
            base.AddValue(new NumericParamValue(param, null, true)
            {
                LabelFunc = lblFunc,
                Units = UnitTerminations.FrequencyUnits,
                IsReadOnly = true
            });
        }

        /// <summary>
        /// Adds the list mode frequency values.
        /// </summary>
        private void AddListModeFreqValues()
        {
            // The six list-mode parameters follow the same pattern as the system-downconverter
            // locals: disabled by default, with no save/recall, and written only by
            // UpdateListModeDutFreqValues.
            this._listRFStartFreqDut = new FrequencyParameter()
            {
                Key = ListRFStartFreqDut,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._listRFStopFreqDut = new FrequencyParameter()
            {
                Key = ListRFStopFreqDut,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._listLOStartFreqDut = new FrequencyParameter()
            {
                Key = ListLOStartFreqDut,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._listLOStopFreqDut = new FrequencyParameter()
            {
                Key = ListLOStopFreqDut,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._listIFStartFreqDut = new FrequencyParameter()
            {
                Key = ListIFStartFreqDut,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };
            this._listIFStopFreqDut = new FrequencyParameter()
            {
                Key = ListIFStopFreqDut,
                Accuracy = AccuracyFactory.Complex(11, 0),
                FormatString = "{0:A13}Hz",
                Enabled = false,
                DefaultEnableState = false,
                SaveRecallType = Keysight.SA.Data.DataObjectSaveRecallType.None
            };

            // Labels come in pairs, so for each of RF, LO and IF one start row and one stop row
            // are registered.
            Func<string> startLabelFunc = SoftpanelResources.Methods.Start;
            Func<string> stopLabelFunc = SoftpanelResources.Methods.Stop;
            this.AddFreqValue(this._listRFStartFreqDut, startLabelFunc);
            this.AddFreqValue(this._listRFStopFreqDut, stopLabelFunc);
            this.AddFreqValue(this._listLOStartFreqDut, startLabelFunc);
            this.AddFreqValue(this._listLOStopFreqDut, stopLabelFunc);
            this.AddFreqValue(this._listIFStartFreqDut, startLabelFunc);
            this.AddFreqValue(this._listIFStopFreqDut, stopLabelFunc);

            // Recomputes the list endpoints when any of the three frequency lists or the frequency
            // mode changes. The frequency mode is given by name rather than by parameter object.
            base.AddValue(new DependencyValue(
                base.Data, "ListModeFreqValueDep", true, this._rfFrequencyList, this._loFrequencyList, this._ifFrequencyList, NameStrings.FrequencyMode)
            {
                ChangedAction = () => this.UpdateListModeDutFreqValues()
            });

            // Fills the endpoints once right away so the rows show the current lists before the
            // first change.
            this.UpdateListModeDutFreqValues();
        }

        /// <summary>
        /// Updates the DUT sideband visibility.
        /// </summary>
        private void UpdateDutSidebandVisibility()
        {
            // Both casts need the rows that AddDutValues registered earlier. For any DUT type
            // other than DownConv or UpConv, neither row's visibility is changed here.
            var downconvSidebandValue = (EnumParamValue)base.Values["DownconvSideband"];
            var upcSidebandValue = (EnumParamValue)base.Values["UpConvSideband"];
            switch ((DUTTypes)this._dut.Value)
            {
                case DUTTypes.DownConv:
                    upcSidebandValue.IsVisible = false;
                    downconvSidebandValue.IsVisible = true;
                    break;

                case DUTTypes.UpConv:
                    downconvSidebandValue.IsVisible = false;
                    upcSidebandValue.IsVisible = true;
                    break;
            }
        }

        /// <summary>
        /// Updates the DUT frequency value visibility.
        /// </summary>
        private void UpdateDutFreqValueVisibility()
        {
            // Reads the three controlling enums once, then sets each frequency row's visibility
            // from them. For example, in Sweep mode with a DownConv DUT and the LO control on, RF
            // start/stop and LO start/stop are shown, IF start/stop are hidden, and
            // IFFixedFreqDownConv is shown.
            FreqMode mode = (FreqMode)this._freqMode.Value;
            DUTTypes dut = (DUTTypes)this._dut.Value;
            ExtLOMode loMode = (ExtLOMode)this._dutLOFreqMode.Value;

            // Sweep and Fixed are tested separately. In any other mode, such as List, both flags
            // are false, so the sweep and fixed rows set above the switch are hidden.
            bool isSweepMode = mode == FreqMode.Sweep;
            bool isFixedMode = mode == FreqMode.Fixed;
            bool isExternalLO = loMode == ExtLOMode.LOControlOn;

            ((ParamValue)base.Values["RFFreqStart"]).IsVisible = isSweepMode;
            ((ParamValue)base.Values["RFFreqStop"]).IsVisible = isSweepMode;
            ((ParamValue)base.Values["RFFixedFreq"]).IsVisible = isFixedMode;

            ((ParamValue)base.Values["LOFreqStart"]).IsVisible = isSweepMode && isExternalLO;
            ((ParamValue)base.Values["LOFreqStop"]).IsVisible = isSweepMode && isExternalLO;

            ((ParamValue)base.Values["IFFreqStart"]).IsVisible = isSweepMode && (!isExternalLO || dut == DUTTypes.MultistageConv || dut == DUTTypes.None);
            ((ParamValue)base.Values["IFFreqStop"]).IsVisible = isSweepMode && (!isExternalLO || dut == DUTTypes.MultistageConv || dut == DUTTypes.None);

            // The switch shows only the fixed LO/IF rows for the current DUT type and hides the
            // other types' fixed rows. Within a converter case, external LO in sweep mode swaps
            // the fixed LO row for the fixed IF row.
            switch (dut)
            {
                // An amplifier-type DUT shows only IFFixedFreqAmplifier, and only in Fixed mode.
                case DUTTypes.None:
                    ((ParamValue)base.Values["IFFixedFreqAmplifier"]).IsVisible = isFixedMode;

                    ((ParamValue)base.Values["LOFixedFreqUpConv"]).IsVisible = false;
                    ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqDownConv"]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqUpConv"]).IsVisible = false;
                    ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage]).IsVisible = false;
                    break;

                case DUTTypes.DownConv:
                    if (isFixedMode)
                    {
                        ((ParamValue)base.Values["LOFixedFreqDownConv"]).IsVisible = true;
                        ((ParamValue)base.Values["IFFixedFreqDownConv"]).IsVisible = true;
                    }
                    else
                    {
                        ((ParamValue)base.Values["LOFixedFreqDownConv"]).IsVisible = !isExternalLO;
                        ((ParamValue)base.Values["IFFixedFreqDownConv"]).IsVisible = isExternalLO;
                    }

                    ((ParamValue)base.Values["LOFixedFreqUpConv"]).IsVisible = false;
                    ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqAmplifier"]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqUpConv"]).IsVisible = false;
                    ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage]).IsVisible = false;
                    break;

                case DUTTypes.UpConv:
                    if (isFixedMode)
                    {
                        ((ParamValue)base.Values["LOFixedFreqUpConv"]).IsVisible = true;
                        ((ParamValue)base.Values["IFFixedFreqUpConv"]).IsVisible = true;
                    }
                    else
                    {
                        ((ParamValue)base.Values["LOFixedFreqUpConv"]).IsVisible = !isExternalLO;
                        ((ParamValue)base.Values["IFFixedFreqUpConv"]).IsVisible = isExternalLO;
                    }

                    ((ParamValue)base.Values["LOFixedFreqDownConv"]).IsVisible = false;
                    ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqAmplifier"]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqDownConv"]).IsVisible = false;
                    ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage]).IsVisible = false;
                    break;

                // For a multistage converter in sweep mode, only the fixed LO row can appear, and
                // only while the LO control is off. The multistage fixed IF row stays hidden.
                case DUTTypes.MultistageConv:
                    if (isFixedMode)
                    {
                        ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage]).IsVisible = true;
                        ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage]).IsVisible = true;
                    }
                    else
                    {
                        ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage]).IsVisible = !isExternalLO;
                        ((ParamValue)base.Values[Agilent.SA.Names.NoiseFigureIFFixedFreqMultiStage]).IsVisible = false;
                    }

                    ((ParamValue)base.Values["LOFixedFreqDownConv"]).IsVisible = false;
                    ((ParamValue)base.Values["LOFixedFreqUpConv"]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqAmplifier"]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqDownConv"]).IsVisible = false;
                    ((ParamValue)base.Values["IFFixedFreqUpConv"]).IsVisible = false;
                    break;
            }

            // Called last so the list-mode rows react to the same three triggers without a
            // dependency of their own.
            this.UpdateListModeDutFreqValueVisibility();
        }

        /// <summary>
        /// Updates the visibility of system downconvert frequency values.
        /// </summary>
        private void UpdateSysDownconvFreqValueVisibility()
        {
            // In Fixed mode the LO fixed frequency and the derived local IF fixed row are shown.
            // In Sweep or List mode, an external LO shows the local LO range and the IF fixed
            // frequency; otherwise it shows the local IF range and the LO fixed frequency.
            bool isExternalLO = (ExtLOMode)this._sysDownconvLOFreqMode.Value == ExtLOMode.LOControlOn;
            FreqMode mode = (FreqMode)this._freqMode.Value;
            if (mode == FreqMode.Fixed)
            {
                ((ParamValue)base.Values[LocalLOStartFreqSystDownconv]).IsVisible = false;
                ((ParamValue)base.Values[LocalLOStopFreqSystDownconv]).IsVisible = false;
                ((ParamValue)base.Values["IFFixedFreqSystDownConv"]).IsVisible = false;

                ((ParamValue)base.Values[LocalIFStartFreqSystDownconv]).IsVisible = false;
                ((ParamValue)base.Values[LocalIFStopFreqSystDownconv]).IsVisible = false;
                ((ParamValue)base.Values["LOFixedFreqSystDownConv"]).IsVisible = true;
                ((ParamValue)base.Values[LocalIFFixedFreqSystDownconv]).IsVisible = true;
            }
            else
            {
                ((ParamValue)base.Values[LocalLOStartFreqSystDownconv]).IsVisible = isExternalLO;
                ((ParamValue)base.Values[LocalLOStopFreqSystDownconv]).IsVisible = isExternalLO;
                ((ParamValue)base.Values["IFFixedFreqSystDownConv"]).IsVisible = isExternalLO;

                ((ParamValue)base.Values[LocalIFStartFreqSystDownconv]).IsVisible = !isExternalLO;
                ((ParamValue)base.Values[LocalIFStopFreqSystDownconv]).IsVisible = !isExternalLO;
                ((ParamValue)base.Values["LOFixedFreqSystDownConv"]).IsVisible = !isExternalLO;
                ((ParamValue)base.Values[LocalIFFixedFreqSystDownconv]).IsVisible = false;
            }
        }

        /// <summary>
        /// Updates the system downconvert frequency values.
        /// </summary>
        private void UpdateSysDownconvFreqValues()
        {
            // oparam carries the LO mode in slot 0 and the sideband in slot 2. Slot 1 is never
            // assigned. The rule resolves a DUT-side frequency against the system downconverter's
            // fixed frequency.
            IFreqResolveRule resolveRule = new SystemDownconvResolveRule();
            object[] oparam = new object[3];
            // A frequency mode not handled below leaves every local value unchanged.
            switch ((FreqMode)this._freqMode.Value)
            {
                case FreqMode.Fixed:
                    oparam[0] = ExtLOMode.LOControlOff;
                    oparam[2] = NoiseFigureFunctions.GetSysDownconvSideband(base.Data).Value;
                    {
                        // In Fixed mode the local IF is resolved from the current DUT IF fixed
                        // frequency and the system LO fixed frequency. The parameter is enabled
                        // only for the write and is disabled again straight afterwards.
                        var ifFixedFreq = NoiseFigureFunctions.GetCurrentIFFixedFreq(base.Data).Value;
                        var localIfFixedFreq = resolveRule.Resolve(ifFixedFreq, this._sysDownconvLOFixedFreq.Value, oparam);
                        this._localIFFixedFreqSysDownconv.Enabled = true;
                        this._localIFFixedFreqSysDownconv.Value = localIfFixedFreq;
                        this._localIFFixedFreqSysDownconv.Enabled = false;
                    }
                    break;
                case FreqMode.Sweep:
                case FreqMode.List:
                       // With the LO control off, the first and last IF list entries are resolved
                       // against the system LO fixed frequency to give the local IF start and
                       // stop. An empty list writes 0.0 to both.
                       if ((ExtLOMode)this._sysDownconvLOFreqMode.Value == ExtLOMode.LOControlOff)
                       {
                            oparam[0] = ExtLOMode.LOControlOff;
                            oparam[2] = NoiseFigureFunctions.GetSysDownconvSideband(base.Data).Value;
                            // The endpoints are taken by position in the list, not as its minimum
                            // and maximum.
                            IListParameter ifFreqList = base.Data.SafeGet<IListParameter>(NameStrings.IFFrequencyList);

                            double localIfStart = 0.0;
                            double localIfStop = 0.0;
                            if(ifFreqList.Value.Length > 0)
                            {
                                localIfStart = resolveRule.Resolve((double)ifFreqList.Value[0], this._sysDownconvLOFixedFreq.Value, oparam);
                                localIfStop = resolveRule.Resolve((double)ifFreqList.Value[ifFreqList.Value.Length - 1], this._sysDownconvLOFixedFreq.Value, oparam);
                            }

                            this._localIFStartFreqSysDownconv.Enabled = true;
                            this._localIFStartFreqSysDownconv.Value = localIfStart;
                            this._localIFStartFreqSysDownconv.Enabled = false;
                            this._localIFStopFreqSysDownconv.Enabled = true;
                            this._localIFStopFreqSysDownconv.Value = localIfStop;
                            this._localIFStopFreqSysDownconv.Enabled = false;
                        }
                        else
                        {
                            // With the LO control on, the endpoints of the IF frequency list are
                            // resolved against the system IF fixed frequency, and the results are
                            // written to the local LO start and stop.
                            oparam[0] = ExtLOMode.LOControlOn;
                            oparam[2] = NoiseFigureFunctions.GetSysDownconvSideband(base.Data).Value;
                            // This fetches the IF frequency list even though the variable is named
                            // loFreqList.
                            IListParameter loFreqList = base.Data.SafeGet<IListParameter>(NameStrings.IFFrequencyList);

                            double localLoStart = 0.0;
                            double localLoStop = 0.0;
                            // An empty list writes 0.0 to the local LO start and stop.
                            if(loFreqList.Value.Length > 0)
                            {
                                localLoStart = resolveRule.Resolve((double)loFreqList.Value[0], this._sysDownconvIFFixedFreq.Value, oparam);
                                localLoStop = resolveRule.Resolve((double)loFreqList.Value[loFreqList.Value.Length - 1], this._sysDownconvIFFixedFreq.Value, oparam);
                            }

                            // Each write is wrapped in an Enabled true/false pair, so the local
                            // parameter is disabled again once it holds the new value.
                            this._localLOStartFreqSysDownconv.Enabled = true;
                            this._localLOStartFreqSysDownconv.Value = localLoStart;
                            this._localLOStartFreqSysDownconv.Enabled = false;
                            this._localLOStopFreqSysDownconv.Enabled = true;
                            this._localLOStopFreqSysDownconv.Value = localLoStop;
                            this._localLOStopFreqSysDownconv.Enabled = false;
                        }
                    break;
            }
        }

        /// <summary>
        /// Updates the list mode DUT frequency value visibility.
        /// </summary>
        private void UpdateListModeDutFreqValueVisibility()
        {
            FreqMode mode = (FreqMode)this._freqMode.Value;
            // Any mode other than List meets this condition and hides all six list rows. Code past
            // the return therefore runs only in List mode.
            if (mode <= FreqMode.Sweep || mode != FreqMode.List)
            {
                ((ParamValue)base.Values[ListRFStartFreqDut]).IsVisible = false;
                ((ParamValue)base.Values[ListRFStopFreqDut]).IsVisible = false;
                ((ParamValue)base.Values[ListLOStartFreqDut]).IsVisible = false;
                ((ParamValue)base.Values[ListLOStopFreqDut]).IsVisible = false;
                ((ParamValue)base.Values[ListIFStartFreqDut]).IsVisible = false;
                ((ParamValue)base.Values[ListIFStopFreqDut]).IsVisible = false;

                return;
            }

            // The rest handles visibility in FreqMode.List
            DUTTypes dut = (DUTTypes)this._dut.Value;
            // In List mode the RF endpoints are always shown. The LO endpoints appear when the DUT
            // LO control is on. The IF endpoints appear when the LO control is off, or for a
            // multistage converter whatever the LO mode.
            ExtLOMode loMode = (ExtLOMode)this._dutLOFreqMode.Value;

            ((ParamValue)base.Values[ListRFStartFreqDut]).IsVisible = true;
            ((ParamValue)base.Values[ListRFStopFreqDut]).IsVisible = true;

            ((ParamValue)base.Values[ListLOStartFreqDut]).IsVisible = loMode == ExtLOMode.LOControlOn;
            ((ParamValue)base.Values[ListLOStopFreqDut]).IsVisible = loMode == ExtLOMode.LOControlOn;

            ((ParamValue)base.Values[ListIFStartFreqDut]).IsVisible = (loMode == ExtLOMode.LOControlOff || dut == DUTTypes.MultistageConv);
            ((ParamValue)base.Values[ListIFStopFreqDut]).IsVisible = (loMode == ExtLOMode.LOControlOff || dut == DUTTypes.MultistageConv);
        }

        /// <summary>
        /// Updates the list mode dut frequency values.
        /// </summary>
        private void UpdateListModeDutFreqValues()
        {
            // Each endpoint is 0.0 when its list is null or empty, and otherwise its first or last
            // element cast to double. For example, an RF list of 1e9, 2e9, 3e9 gives a start of
            // 1e9 and a stop of 3e9.
            this._listRFStartFreqDut.Enabled = true;
            // The Enabled true/false pair around each assignment leaves the parameter disabled
            // after the value is stored.
            this._listRFStartFreqDut.Value = (this._rfFrequencyList.Value == null || this._rfFrequencyList.Value.Length == 0) ? 0.0 : (double)this._rfFrequencyList.Value[0];
            this._listRFStartFreqDut.Enabled = false;

            this._listRFStopFreqDut.Enabled = true;
            this._listRFStopFreqDut.Value = (this._rfFrequencyList.Value == null || this._rfFrequencyList.Value.Length == 0) ? 0.0 : (double)this._rfFrequencyList.Value[this._rfFrequencyList.Value.Length - 1];
            this._listRFStopFreqDut.Enabled = false;

            this._listIFStartFreqDut.Enabled = true;
            this._listIFStartFreqDut.Value = (this._ifFrequencyList.Value == null || this._ifFrequencyList.Value.Length == 0) ? 0.0 : (double)this._ifFrequencyList.Value[0];
            this._listIFStartFreqDut.Enabled = false;

            this._listIFStopFreqDut.Enabled = true;
            this._listIFStopFreqDut.Value = (this._ifFrequencyList.Value == null || this._ifFrequencyList.Value.Length == 0) ? 0.0 : (double)this._ifFrequencyList.Value[this._ifFrequencyList.Value.Length - 1];
            this._listIFStopFreqDut.Enabled = false;

            this._listLOStartFreqDut.Enabled = true;
            this._listLOStartFreqDut.Value = (this._loFrequencyList.Value == null || this._loFrequencyList.Value.Length == 0) ? 0.0 : (double)this._loFrequencyList.Value[0];
            this._listLOStartFreqDut.Enabled = false;

            this._listLOStopFreqDut.Enabled = true;
            this._listLOStopFreqDut.Value = (this._loFrequencyList.Value == null || this._loFrequencyList.Value.Length == 0) ? 0.0 : (double)this._loFrequencyList.Value[this._loFrequencyList.Value.Length - 1];
            this._listLOStopFreqDut.Enabled = false;
        }

        #region Signal Path Config Table01
        /// <summary>
        /// Gets the signal path configuration table header.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>String.</returns>
        private string GetSignalPathConfigTableHeader(int i)
        {
            // Maps a signal path enum value, as an int, to a column header. The enum values are
            // compared one after another, and any unmatched value returns an empty string.
            string result = string.Empty;
            if (i == (int)NoiseFigureEnums.NfigSignalPath.Auto)
            {
                result = "Both";
            }

            if (i == (int)NoiseFigureEnums.NfigSignalPath.UsbPaOnly)
            {
                result = "USB PA Only";
            }

            if (i == (int)NoiseFigureEnums.NfigSignalPath.IntPaOnly)
            {
                result = "Int PA only";
            }

            if (i == (int)NoiseFigureEnums.NfigSignalPath.PreampOut)
            {
                result = "None";
            }

            if (i == (int)NoiseFigureEnums.NfigSignalPath.UserDefined)
            {
                result = "User Defined";
            }

            return result;
        }

        /// <summary>
        /// Gets the USB pa.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>String.</returns>
        private string GetUsbPa(int i)
        {
            // USB PA state per path: "In" for Auto and UsbPaOnly, "Out" for IntPaOnly and
            // PreampOut, and an empty string for anything else, such as UserDefined.
            string result = string.Empty;
            if (i == (int)NoiseFigureEnums.NfigSignalPath.Auto || i == (int)NoiseFigureEnums.NfigSignalPath.UsbPaOnly)
            {
                result = "In";
            }

            if (i == (int)NoiseFigureEnums.NfigSignalPath.IntPaOnly || i == (int)NoiseFigureEnums.NfigSignalPath.PreampOut)
            {
                result = "Out";
            }

            return result;
        }

        /// <summary>
        /// Gets the internal pa.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>String.</returns>
        private string GetIntPa(int i)
        {
            // Internal PA state per path: "On" for Auto and IntPaOnly, "Off" for UsbPaOnly and
            // PreampOut, and an empty string otherwise.
            string result = string.Empty;
            if (i == (int)NoiseFigureEnums.NfigSignalPath.Auto || i == (int)NoiseFigureEnums.NfigSignalPath.IntPaOnly)
            {
                result = "On";
            }

            if (i == (int)NoiseFigureEnums.NfigSignalPath.UsbPaOnly || i == (int)NoiseFigureEnums.NfigSignalPath.PreampOut)
            {
                result = "Off";
            }

            return result;
        }

        /// <summary>
        /// Gets the attenuation.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>String.</returns>
        private string GetAtten(int i)
        {
            // Indexes the attenuation results by the path's integer value and appends " dB". For
            // example, a result of 10 gives "10 dB".
            return this._signalPathCfgAttenResults.Value[i].ToString() + " dB";
        }

        /// <summary>
        /// Gets the uncertainty.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>String.</returns>
        private string GetUncertainty(int i)
        {
            // When the selected path is Auto, every column shows "---" whatever index is asked
            // for.
            if ((NoiseFigureEnums.NfigSignalPath)this._signalPath.Value == NoiseFigureEnums.NfigSignalPath.Auto)
            {
                return "---";
            }

            // An infinite result also shows "---". Otherwise the value is prefixed with
            // NFUnicode.PlusMinus and given three decimals, so 0.12345 becomes that prefix
            // followed by "0.123 dB".
            double uncert = (double)this._signalPathCfgUncertResults.Value[i];
            if (double.IsInfinity(uncert))
            {
                return "---";
            }

            return NFUnicode.PlusMinus + uncert.ToString("F3") + " dB";
        }

        /// <summary>
        /// Gets the user defined uncertainty.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <returns>String.</returns>
        private string GetUserDefinedUncertainty(int i)
        {
            // Ignores i and shows "---" when the selected path is Auto.
            if ((NoiseFigureEnums.NfigSignalPath)this._signalPath.Value == NoiseFigureEnums.NfigSignalPath.Auto)
            {
                return "---";
            }

            // In every other case, shows the user-defined uncertainty's FormattedValue prefixed
            // with NFUnicode.PlusMinus.
            return NFUnicode.PlusMinus + this._userDefinedUncertainty.FormattedValue;
        }

        #endregion
        #endregion // Members
    }
}
