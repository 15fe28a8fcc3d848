/*
 * Shows TOI results as two tables. A four-row list covers the tones, with columns for frequency,
 * amplitude, relative amplitude and TOI. A two-row main table holds the TOI and a delta. Every
 * cell and header is a function, so each read fetches the current "Metrics" results. Amplitude
 * text comes from writing into a shared unit-conversion parameter and reading back its formatted
 * text, which is split at spaces into number and unit. When a value is NaN, the reference level is
 * converted in its place just to learn the unit.
 */
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Toi
{
    [View(typeof(ToiMetricsView))]
    public class ToiMetricsViewModel : ResultViewModelEx
    {
        #region ***** Constructors / Destructors *****

        public ToiMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(ToiMetricsViewModel))
            {
                Initialize();
            }
        }

        #endregion

        #region ***** Methods *****

        #region ***** Initialize / Uninitialize *****

        private void Initialize()
        {
            base.Initialize();
            // A function rather than a fixed string, so the window title is rebuilt each time it
            // is read.
            WindowTitle.LabelFunc = () => GetWindowTitle(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Metrics);
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Metrics;
            // The formatting helpers below rely on these two parameters. The converter is used as
            // scratch: every formatted value overwrites its Value.
            _yUnitConvertor = Data.SafeGet<IAmplitudeParameter>("UnitConversionForYAxisUnit");
            _yRefValue = Data.SafeGet<IAmplitudeParameter>("YRefValue");

            // The list table is configured first, then the main table. Neither depends on the
            // other, but both need the parameters fetched above.
            ConfigureListResultsTable();
            ConfigureMainResultsTable();
        }

        #endregion
        #region ***** LIST Results *****

        private void ConfigureListResultsTable()
        {
            // The table must be registered under "ListResults" before the AddColumn calls, because
            // the ListResults property looks it up in Values by that key. The fixed count of 4
            // rows means every cell reads tone indices 0 to 3, so the results' Tone array must
            // have at least four entries.
            AddValue(new LocalDataTable("ListResults")
            {
                RowCountFunction = () => 4
            });

            ListResults.AddColumn(new TableResultColumn("RowHeader")
            {
                GetFunction = (int i) =>
                    {
                        string result = string.Empty;
                        switch (i)
                        {
                            case 0: result = SoftpanelResources.Methods.Lower3rd(); break;
                            case 1: result = SoftpanelResources.Methods.LowerTone(); break;
                            case 2: result = SoftpanelResources.Methods.UpperTone(); break;
                            case 3: result = SoftpanelResources.Methods.Upper3rd(); break;
                            // For any index outside 0 to 3, only a debug assert fires and the
                            // header stays an empty string.
                            default: Agilent.SA.Utils.AssertUtil.DebugAssert("Unexpected Index(Row) of Row Header on TOI ListTable"); break;
                        }
                        return result;
                    }
               
            });

            ListResults.AddColumn(new TableResultColumn("ColumnFrequency")
            {
                LabelFunction = GetFrequencyHeader,
                GetFunction = GetFrequencyValue
            });

            ListResults.AddColumn(new TableResultColumn("ColumnAmplitude")
            {
                LabelFunction = GetAmplitudeHeader,
                GetFunction = GetAmplitudeValue
            });

            ListResults.AddColumn(new TableResultColumn("ColumnRelAmplitude")
            {
                LabelFunction = GetRelAmplitudeHeader,
                GetFunction = GetRelAmplitudeValue
            });

            ListResults.AddColumn(new TableResultColumn("ColumnTOI")
            {
                LabelFunction = GetToiHeader,
                GetFunction = GetToiValue
            });
        }

        /// <summary>
        /// Returns only the numeric part. For example, if the converter formatted the value as
        /// "-10.50 dBm", this returns "-10.50". The unit appears in the column header instead.
        /// </summary>
        private string GetAmplitudeFormatedValueText(double amplitudeResultValue)
        {
          
            if (!double.IsNaN(amplitudeResultValue))
            {
                _yUnitConvertor.Value = amplitudeResultValue;
                string[] resultSplit = _yUnitConvertor.FormattedValue.Split(' ');

                return resultSplit[0];
            }
            else
            {
                return "---";
            }
        }

        private ToiResults.ToneData[] GetToneResults()
        {
            // Nothing is cached. Every cell and header call reads the latest results again.
            ToiResults results = Data.SafeGet<ToiResults>("Metrics");
            return results.Tone;
        }
        private string GetFrequencyHeader()
        {
            // The unit is fixed at MHz because GetFrequencyValue divides by 1e6.
            return string.Format("{0}\r\n(MHz)", SoftpanelResources.Methods.Frequency());
        }
        private string GetAmplitudeHeader()
        {
            // The unit comes from tone 0's amplitude: the text after the first space of its
            // formatted value. If that amplitude is NaN, the reference level is converted just to
            // get the unit. Either way the converter is left holding that value.
            ToiResults.ToneData[] toneResults = GetToneResults();
            double amplitudeResult = toneResults[0].Amplitude;

            if (!double.IsNaN(amplitudeResult))
            {
                _yUnitConvertor.Value = amplitudeResult;
                string[] result = _yUnitConvertor.FormattedValue.Split(' ');
                return string.Format("{0}\r\n({1})", SoftpanelResources.Methods.Amplitude(), result[1]);
            }
            else
            {
                _yUnitConvertor.Value = _yRefValue.Value;
                string[] result = _yUnitConvertor.FormattedValue.Split(' ');
                return string.Format("{0}\r\n({1})", SoftpanelResources.Methods.Amplitude(), result[1]);
            }
        }
        private string GetRelAmplitudeHeader()
        {
            // Relative amplitude is always labelled dBc, with no conversion.
            return string.Format("{0}\r\n(dBc)", SoftpanelResources.Methods.Amplitude());
        }
        private string GetToiHeader()
        {
            // Same approach as the amplitude header, but it takes the unit from tone 0's TOI
            // value.
            ToiResults.ToneData[] toneResults = GetToneResults();
            double toi = toneResults[0].Toi;
            if (!double.IsNaN(toi))
            {
                _yUnitConvertor.Value = toi;
                string[] result = _yUnitConvertor.FormattedValue.Split(' ');
                return string.Format("{0}\r\n({1})", SoftpanelResources.Methods.TOI(), result[1]);
            }
            else
            {
                _yUnitConvertor.Value = _yRefValue.Value;
                string[] result = _yUnitConvertor.FormattedValue.Split(' ');
                return string.Format("{0}\r\n({1})", SoftpanelResources.Methods.TOI(), result[1]);
            }
        }


        #endregion


        // Results

        #region ***** Main Results *****
        private void ConfigureMainResultsTable()
        {
            // Row 0 shows the TOI and row 1 shows the delta.
            AddValue(new LocalDataTable("MainResult")
            {
                RowCountFunction = () => 2
            });

            MainResult.AddColumn(new TableResultColumn("RowHeader")
            {
                GetFunction = (int i) =>
                   {
                       return i == 0 ? Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TOI() : "Δ";
                   }
            });

            MainResult.AddColumn(new TableResultColumn("ResultColumn")
            {
                GetFunction = (int i) =>
                    {
                        ToiResults results = Data.SafeGet<ToiResults>("Metrics");
                        // Row 0 keeps its unit through GetToiFormattedValue. Row 1 prints the
                        // delta to two decimals plus " dBc": 12.345 becomes "12.35 dBc", and NaN
                        // becomes "--- dBc".
                        return i == 0 ? GetToiFormattedValue(results.Toi) : (!double.IsNaN(results.Delta) ? results.Delta.ToString("F2") : "---") + " dBc";
                    }
            });
        }

        /// <summary>
        /// Unlike GetAmplitudeFormatedValueText, this keeps the unit. A valid value returns the
        /// full formatted text. NaN returns "--- " followed by the unit taken from the reference
        /// level.
        /// </summary>
        private string GetToiFormattedValue(double toiResult)
        {
            if (!double.IsNaN(toiResult))
            {
                _yUnitConvertor.Value = toiResult;
                return _yUnitConvertor.FormattedValue;
            }
            else
            {
                _yUnitConvertor.Value = _yRefValue.Value;
                string[] result = _yUnitConvertor.FormattedValue.Split(' ');

                return "--- " + result[1];
            }
        }

        #endregion

        #endregion ***** Methods *****

        #region ***** Properties *****

        /// <summary>
        /// Works only after ConfigureListResultsTable has added the table under this key.
        /// </summary>
        public LocalDataTable ListResults
        {
            get { return (LocalDataTable)Values["ListResults"]; }
        }

        public LocalDataTable MainResult
        {
            get { return (LocalDataTable)Values["MainResult"]; }
        }
        #endregion ***** Properties *****
        #region ***** Data *****
        /// <summary>
        /// Shared scratch parameter. Every header and cell formatter writes to its Value, so it
        /// holds whatever value was formatted last.
        /// </summary>
        private IAmplitudeParameter _yUnitConvertor;
        private IAmplitudeParameter _yRefValue;
        #endregion ***** Data *****

        private object GetFrequencyValue(int i)
        {
            ToiResults.ToneData[] toneResults = GetToneResults();
            double freqResult = toneResults[i].Frequency;
            // Hertz are shown as MHz to four decimals. For example, 1000123400 Hz becomes
            // "1000.1234".
            return !double.IsNaN(freqResult) ? (freqResult / 1e6).ToString("F4") : "---";
        }

        private object GetAmplitudeValue(int i)
        {
            ToiResults.ToneData[] toneResults = GetToneResults();
            double amplitudeResult = toneResults[i].Amplitude;
            return GetAmplitudeFormatedValueText(amplitudeResult);
        }

        private object GetRelAmplitudeValue(int i)
        {
            // Rows 1 and 2 (the lower and upper tone) leave this column blank. Only rows 0 and 3
            // show a relative amplitude.
            if (i == 1 || i == 2)
            {
                return string.Empty;
            }
            ToiResults.ToneData[] toneResults = GetToneResults();
            double ampResult = toneResults[i].RelativeAmplitude;
            return !double.IsNaN(ampResult) ? ampResult.ToString("F2") : "---";
        }

        private object GetToiValue(int i)
        {
            // Same row rule as relative amplitude: only rows 0 and 3 show a TOI value, and without
            // its unit.
            if (i == 1 || i == 2)
            {
                return string.Empty;
            }
            ToiResults.ToneData[] toneResults = GetToneResults();
            double toiResult = toneResults[i].Toi;
            return GetAmplitudeFormatedValueText(toiResult);
        }

    }


}
