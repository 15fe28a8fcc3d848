/*
 * Builds the panel for the noise figure uncertainty calculator. The constructor gets the
 * calculator interface from the measurement and then adds values in a fixed order: automate
 * settings, DUT, noise source, instrument, external preamp, a results table and sweep settings.
 * Most numeric and enum values wrap parameters held in the calculator's Parameters groups and are
 * marked editable. The selector enums, the frequencies and the trace toggles are looked up by name
 * in Data instead. The results table reads the calculator's Results whenever a cell is requested,
 * and the automate flag sets whether the Update action and the "at current CF" entry are
 * read-only, through dependency values.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework;

namespace Xsa.Presentation.NoiseFigure
{
    class UncertaintyCalcViewData : ViewData
    {
        /// <summary>
        /// Fetched once in the constructor before any Add method runs, because every one of them
        /// reads its parameter, result or command groups.
        /// </summary>
        INFUncertCalculator _calculator;

        public UncertaintyCalcViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
            _calculator = meas.GetInterface<INFUncertCalculator>();

            // Values are added in the order of these calls, starting with the automate controls
            // and ending with the sweep settings and trace toggles.
            AddAutomateValues();
            AddDutValues();
            AddNoiseSourceValues();
            AddInstrumentValues();
            AddExtPreampValues();
            AddUncertCalcResultsTable();
            AddSweepParams();
        }

        private void AddDutValues()
        {
            // The DUT selector enum comes from Data by name, while the NF, gain and match values
            // below wrap the calculator's own DUT parameters.
            var dut = _calculator.Parameters.DUT;

            var paramDut = new EnumParamValue(Data, NameStrings.UncertaintyCalcDut)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcDUT
            };
            AddValue(paramDut);

            var pv = new NumericParamValue(dut.NF, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.DutNFOneLine,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            pv = new NumericParamValue(dut.Gain, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.DutGain,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            // Match values are unitless reflection figures shown with three decimals, unlike the
            // NF and gain values, which use dB terminations.
            pv = new NumericParamValue(dut.InputMatch, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.DutInputMatchOneLine,
                Units = Units.NoUnits,
                FormatString = "{0:F3}"
            };
            AddValue(pv);

            pv = new NumericParamValue(dut.OutputMatch, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.DutOutputMatchOneLine,
                Units = Units.NoUnits,
                FormatString = "{0:F3}"
            };
            AddValue(pv);

            // Each match value is paired with a spec-style enum and a distribution enum, for both
            // the input and the output side.
            var ev = new EnumParamValue(dut.InputMatchSpecStyle)
            {
                LabelFunc = SoftpanelResources.Methods.DutInMatchSpecStyle
            };
            AddValue(ev);

            ev = new EnumParamValue(dut.InputMatchDist)
            {
                LabelFunc = SoftpanelResources.Methods.DutInMatchDistribution
            };
            AddValue(ev);

            ev = new EnumParamValue(dut.OutputMatchSpecStyle)
            {
                LabelFunc = SoftpanelResources.Methods.DutOutMatchSpecStyle
            };
            AddValue(ev);

            ev = new EnumParamValue(dut.OutputMatchDist)
            {
                LabelFunc = SoftpanelResources.Methods.DutOutMatchDistribution
            };
            AddValue(ev);
        }

        private void AddNoiseSourceValues()
        {
            var paramNS = new EnumParamValue(Data, NameStrings.UncertaintyCalcNoiseSource)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcNS
            };
            AddValue(paramNS);

            // The noise source frequency is read from Data by name and uses frequency unit
            // terminations, not dB.
            var paramFreq = new NumericParamValue(Data, NameStrings.UncertaintyCalcNoiseSourceFreq)
            {
                LabelFunc = SoftpanelResources.Methods.NSFreq,
                Units = UnitTerminations.FrequencyUnits
            };
            AddValue(paramFreq);

            // ENR uncertainty, match and its distribution and spec style come from the
            // calculator's noise source group.
            var ns = _calculator.Parameters.NoiseSource;

            var pv = new NumericParamValue(ns.EnrUncertainty, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.ENRUncertainty,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            pv = new NumericParamValue(ns.Match, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.NoiseSourceMatch,
                Units = Units.NoUnits,
                FormatString = "{0:F3}"
            };
            AddValue(pv);

            var ev = new EnumParamValue(ns.MatchDist)
            {
                LabelFunc = SoftpanelResources.Methods.NSMatchDistribution
            };
            AddValue(ev);

            ev = new EnumParamValue(ns.MatchSpecStyle)
            {
                LabelFunc = SoftpanelResources.Methods.NSMatchSpecStyle
            };
            AddValue(ev);
        }

        private void AddInstrumentValues()
        {
            var paramInst = new EnumParamValue(Data, NameStrings.UncertaintyCalcInstrument)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcInst
            };
            AddValue(paramInst);

            // The instrument frequency is a Data parameter like the noise source frequency, not
            // part of the calculator's instrument group.
            var paramFreq = new NumericParamValue(Data, NameStrings.UncertaintyCalcInstrumentFreq)
            {
                LabelFunc = SoftpanelResources.Methods.InstFreq,
                Units = UnitTerminations.FrequencyUnits
            };
            AddValue(paramFreq);

            var inst = _calculator.Parameters.Instrument;

            // Instrument NF, its uncertainty and the gain uncertainty are in dB; only the input
            // match is unitless with three decimals.
            var pv = new NumericParamValue(inst.InstNF, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcInstNFOneLine,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            pv = new NumericParamValue(inst.InstNFUncertainty, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.InstNFUncertOneLine,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            pv = new NumericParamValue(inst.InstGainUncertainty, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.InstGainUncertOneLine,
                Units = UnitTerminations.DbUnits,
            };
            AddValue(pv);

            pv = new NumericParamValue(inst.InstMatch, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.InstInputMatch,
                Units = Units.NoUnits,
                FormatString = "{0:F3}"
            };
            AddValue(pv);

            pv = new NumericParamValue(inst.InstNfeImprv, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcInstNfe,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            var ev = new EnumParamValue(inst.InstMatchSpecStyle)
            {
                LabelFunc = SoftpanelResources.Methods.InstMatchSpecStyle
            };
            AddValue(ev);

            ev = new EnumParamValue(inst.InstMatchDist)
            {
                LabelFunc = SoftpanelResources.Methods.InstMatchDistribution
            };
            AddValue(ev);
        }

        private void AddExtPreampValues()
        {
            var paramPa = new EnumParamValue(Data, NameStrings.UncertaintyCalcExtPreamp)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcExtPreamp
            };
            AddValue(paramPa);

            // External preamp values follow the same layout as the DUT group: NF and gain in dB,
            // an input match, an NFE improvement term, and a spec style and distribution.
            var extPa = _calculator.Parameters.ExtPreamp;

            var pv = new NumericParamValue(extPa.NF, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcExtPreamNF,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            pv = new NumericParamValue(extPa.Gain, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcExtPreampGain,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            // Unlike the other match values, this one sets no FormatString.
            pv = new NumericParamValue(extPa.InputMatch, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcExtPreampMatch,
                Units = Keysight.XFramework.Common.Units.NoUnits
            };
            AddValue(pv);

            pv = new NumericParamValue(extPa.NfeImprv, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.UncertCalcExtPreampNfe,
                Units = UnitTerminations.DbUnits
            };
            AddValue(pv);

            var ev = new EnumParamValue(extPa.InputMatchSpecStyle)
            {
                LabelFunc = SoftpanelResources.Methods.ExtPaSpecStyle
            };
            AddValue(ev);

            ev = new EnumParamValue(extPa.InputMatchDist)
            {
                LabelFunc = SoftpanelResources.Methods.ExtPaDistribution
            };
            AddValue(ev);
        }

        private void AddUncertCalcResultsTable()
        {
            // The row count is fixed at 3, whatever the results hold. Row i means the same
            // calibration case in both columns, so the header and value helpers must keep the same
            // index mapping.
            var table = new LocalDataTable("UncertaintiesTable")
            {
                RowCountFunction = () => 3
            };
            this.AddValue(table);

            // The header column calls GetUncertResultRowHeads and the value column calls
            // GetUncertainty, each with the row index.
            table.AddColumn(new TableResultColumn("RowHeaders")
            {
                GetFunction = i => GetUncertResultRowHeads(i)
            });

            // The value column's label is empty because the row headers already name each case.
            table.AddColumn(new TableResultColumn("Uncertainties")
            {
                LabelFunction = () => String.Empty,
                GetFunction = i => GetUncertainty(i)
            });
        }

        private string GetUncertainty(int i)
        {
            // Each cell is the plus-minus sign followed by the result's formatted value; for
            // example, row 1 gives the sign followed by IntCalUncertainty's FormattedValue.
            string sPlusMinus = NFUnicode.PlusMinus;
            switch (i)
            {
                //The 3 rows are 0->User Cal, 1->Internal Cal, 2->UnCal.
                case 0:
                    return (sPlusMinus + _calculator.Results.UserCalUncertainty.FormattedValue);
                case 1:
                    return (sPlusMinus + _calculator.Results.IntCalUncertainty.FormattedValue);
                case 2:
                    return (sPlusMinus + _calculator.Results.UnCalUncertainty.FormattedValue);
                // An index outside 0 to 2 returns the user cal result, the same as row 0.
                default:
                    return (sPlusMinus + _calculator.Results.UserCalUncertainty.FormattedValue);
            }
        }

        private string GetUncertResultRowHeads(int i)
        {
            //The 3 rows are 0->User Cal, 1->Internal Cal, 2->UnCal.
            switch (i)
            {
                case 0:
                    return SoftpanelResources.UserCal;
                case 1:
                    return SoftpanelResources.InternalCal;
                case 2:
                    return SoftpanelResources.Uncal;
                // An out-of-range index falls back to the user cal heading, so it matches
                // GetUncertainty's fallback and the two columns stay paired.
                default:
                    return SoftpanelResources.UserCal;
            }
        }
        private void AddSweepParams()
        {
            // Lower, upper, points and the swept parameter type all wrap the calculator's
            // SweepParameters and are editable; no units or format are set for them.
            var pv = new NumericParamValue(_calculator.SweepParameters.Lower,isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.Lower
            };
            AddValue(pv);

            pv = new NumericParamValue(_calculator.SweepParameters.Upper, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.Upper
            };
            AddValue(pv);

            pv = new NumericParamValue(_calculator.SweepParameters.Points, isEditable: true)
            {
                LabelFunc = SoftpanelResources.Methods.Points
            };
            AddValue(pv);

			var paramTrace = new EnumParamValue(_calculator.SweepParameters.SweepParamType)
            {
                LabelFunc = SoftpanelResources.Methods.Parameter
            };
            AddValue(paramTrace);

            // These three Data booleans toggle display of the user cal, internal cal and uncal
            // traces. Each is wrapped with a null second argument and the OnOn label type.
            var showUserCal = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcShowUserCalTrace);
            var showIntCal = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcShowIntCalTrace);
            var showUncal = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcShowUncalTrace);

            var pvB = new BooleanParamValue(showUserCal, null)
            {
                InitLabelType = BoolLabelType.OnOn,
                LabelFunc = SoftpanelResources.Methods.UserCal
            };
            AddValue(pvB);

            pvB = new BooleanParamValue(showIntCal, null)
            {
                InitLabelType = BoolLabelType.OnOn,
                LabelFunc = SoftpanelResources.Methods.IntCal
            };
            AddValue(pvB);

            pvB = new BooleanParamValue(showUncal, null)
            {
                InitLabelType = BoolLabelType.OnOn,
                LabelFunc = SoftpanelResources.Methods.UncalShort
            };
            AddValue(pvB);
        }

        private void AddAutomateValues()
        {
            // The automate flag sets whether the Update action and the current-CF entry can be
            // used.
            var automateSettings = Data.SafeGet<IBooleanParameter>(NameStrings.UncertaintyCalcAutoInitialize);

            var param = new BooleanParamValue(automateSettings)
            {
                LabelFunc = SoftpanelResources.Methods.AutoAtCurrentCF
            };
            AddValue(param);

            // The center frequency parameter is read only for the label text of the configuration
            // value below.
            var uncertCaltCF = Data.SafeGet<IFrequencyParameter>(NameStrings.UncertaintyCalcCenterFreq);

            // Update runs the calculator's InitParameters command; it starts read-only when the
            // automate flag is off.
            var av = new ActionValue(Data, "Update", ()=> _calculator.Cmd.InitParameters()) { IsReadOnly = !automateSettings.Value };
            AddValue(av);

            // Keeps the Update action's read-only state in step with the flag after construction;
            // without this, the action would keep the state it had when it was created.
            var dv = new DependencyValue(Data, "UpdateDep", new[] { automateSettings })
            {
                ChangedAction = () => { av.IsReadOnly = !automateSettings.Value; }
            };
            AddValue(dv);

            // The label lambda is evaluated when the label is requested, so it shows the center
            // frequency's formatted value at that moment rather than at construction.
            var cfv = new ConfigurationValue(Data) { IsReadOnly = !automateSettings.Value, LabelFunc = () => "at current CF " + uncertCaltCF.FormattedValue };
            AddValue(cfv);

            // Does for the configuration entry what UpdateDep does for the Update action, so both
            // follow the automate flag together.
            var dvcf = new DependencyValue(Data, "UncertCF", new[] { automateSettings })
            {
                ChangedAction = () => { cfv.IsReadOnly = !automateSettings.Value; }
            };
            AddValue(dvcf);
        }
    }
}
