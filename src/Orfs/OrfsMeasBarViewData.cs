/*
 * Customizes the ORFS measurement bar's averaging entries. InitializeParameters finds the average
 * count and state parameters through the key map. AddAverageHold uses them to add a percent
 * annotation and an average-count value. That annotation's visibility follows the average state,
 * and its text is built by GetAveragePercent from fixed ORFS parameters. AddAverageState adds an
 * On/Off averaging value unless its key is excluded.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Orfs
{
    internal class OrfsMeasBarViewData : MeasBarViewData
    {
        public OrfsMeasBarViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext)
            : base(meas, info, serviceContext)
        {
        }

        /// <summary>
        /// Returns an empty string while OrfsAverageState is off. Otherwise it formats the average
        /// percentage and the average number into the PercentOf resource string. It reads these
        /// through fixed Data keys, not through the key-mapped fields.
        /// </summary>
        private string GetAveragePercent()
        {
            var averageState = Data.SafeGet<IBooleanParameter>("OrfsAverageState");
            var p = string.Empty;
            if (averageState.Value)
            {
                var averageNumber = Data.SafeGet<IIntParameter>("OrfsAverageNumber");
                var averagePercentage = Data.SafeGet<IDoubleParameter>("OrfsAveragePercentage");
                p = string.Format(SoftpanelResources.PercentOf,
                    averagePercentage.FormattedValue, averageNumber.FormattedValue);
            }
            return p;
        }

        protected override void InitializeParameters(ValuesInfo info)
        {
            base.InitializeParameters(info);

            // The as casts leave a field null if the mapped parameter has a different type;
            // AddAverageHold checks for that null before it uses the fields.
            _averageNumber = Data[info.KeyMap["Average Number"]] as IIntParameter;
            _averageState = Data[info.KeyMap["Average State"]] as IBooleanParameter;
        }

        protected override void AddAverageHold()
        {
            // Nothing is added unless both fields were resolved and the Average Number key is not
            // excluded.
            if ((_averageNumber != null) && (_averageState != null))
            {
                if (!ValuesInfo.ExcludeKeys.Contains("Average Number"))
                {
                    ResultValueEx aveRv = new ResultValueEx(AveragePercentAnnotationKey)
                    {
                        LabelFunc = SoftpanelResources.Methods.AvgHoldPipe,
                        GetFunction = GetAveragePercent,
                        Modifier=new ValueModifier<ResultValueEx>(
                            (rv) => { rv.IsVisible = _averageState.Value; },
                            _averageState)
                    };
                    AddValue(aveRv);

                    var avgNumber = new NumericParamValue(_averageNumber, "Average Number", true) { LabelFunc = SoftpanelResources.Methods.AverageHoldNumberPipe };
                    AddValue(avgNumber);
                }
            }
        }

        protected override void AddAverageState()
        {
            if (!ValuesInfo.ExcludeKeys.Contains("Average State"))
            {
                var averageState = new BooleanParamValue(_averageState, "Average State") { InitLabelType = BoolLabelType.OffOn, LabelFunc = SoftpanelResources.Methods.Averaging };
                AddValue(averageState);
            }
        }
    }
}
