/*
 * Supplies the noise figure limit table with a Y-axis column whose header shows the amplitude unit
 * of the trace that the selected limit line applies to. The constructor fetches four parameters
 * from the measurement data and registers a dependency on all of them, so any change reruns
 * UpdateYAxisHeader. It then calls that method once, so the header is set before the table first
 * asks for it. AddYAxisColumn wires the header in through GetYAxisColumnHeader, which returns the
 * cached string, and the X axis is fixed to frequency.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Presentation;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.NoiseFigure
{
    class NfigLimitViewData : LimitViewData
    {
        IIntParameter _selectedLimit;
        IIntParameterArray _limitTrace;
        IEnumParameter _upperTraceType;
        IEnumParameter _lowerTraceType;
        string _yAxisHeader;

        public NfigLimitViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas,info,serviceContext)
        {
            _selectedLimit = Data.SafeGet<IIntParameter>("SelectedLimit");
            _limitTrace = Data.SafeGet<IIntParameterArray>("LimitTrace");
            _upperTraceType = Data.SafeGet<IEnumParameter>(NameStrings.Trace1DataType);
            _lowerTraceType = Data.SafeGet<IEnumParameter>(NameStrings.Trace2DataType);

            AddValue(new DependencyValue(Data, "YAxisHeaderDep", true, _selectedLimit, _upperTraceType, _lowerTraceType, _limitTrace)
                { ChangedAction = UpdateYAxisHeader });

            UpdateYAxisHeader();
        }

        protected override void AddYAxisColumn(LocalDataTable table, IDataDictionary data, IListParameter yListParam, LimitControlMode yFixedOrRelToRL)
        {
            // Values are shown with three decimals and no units because the unit is carried in the
            // header text instead.
            table.AddColumn(new TableListNumericParameterColumn("YAxisColumn", data, yListParam)
            {
                ParameterCreateAction = () => new DoubleParameter(),
                Units = Units.NoUnits,
                LabelFunction = GetYAxisColumnHeader,
                FormatString = "{0:F3}"
            });
        }

        protected override EnumFreqTime GetCurrentXAxisUnit()
        {
            return EnumFreqTime.Freq;
        }

        private string GetYAxisColumnHeader()
        {
            // Returns the string cached by UpdateYAxisHeader rather than working it out, so it is
            // only as current as the last dependency change.
            return _yAxisHeader;
        }

        private void UpdateYAxisHeader()
        {
            var currentTraceDataType = (NFTraceDataType)_upperTraceType.Value;
            // The selected limit is used as a one-based index, so limit 1 reads element 0 of the
            // limit trace array. A source of 2 switches to the lower trace's data type; any other
            // value keeps the upper trace's.
            var limitSource = _limitTrace[_selectedLimit.Value - 1].Value;

            if (limitSource == 2)
                currentTraceDataType = (NFTraceDataType)_lowerTraceType.Value;

            string unit;
            // None and the noise factor ratio give a bare label, effective temperature is shown in
            // K, and every other type is in dB, for example "Amptd (dB)".
            switch (currentTraceDataType)
            {
                case NFTraceDataType.None:
                case NFTraceDataType.NoiseFactor:
                    unit = String.Empty;
                    break;
                case NFTraceDataType.TEffective:
                    unit = " (K)";
                    break;
                default:
                    unit = " (dB)";
                    break;
            }
            _yAxisHeader = SoftpanelResources.Amptd + unit;
        }
    }
}
