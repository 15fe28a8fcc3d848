/*
 * Builds the marker peak-search configuration panel. Each Register method appends one or two
 * creators to ParamValueCreators. Given a marker number, a creator looks up a parameter in
 * DataDictionary by the caller's key and wraps it in a numeric, boolean or enum view value with a
 * label and, for numbers, units. InstantiateViewModel supplies the panel's view model.
 * SetPeakTableKeyVisibility later finds the peak table row by name among the built
 * ViewParameterList entries and shows or hides it.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation
{
    /// <summary>
    /// Creators are appended in the order the Register methods are called, so that call order is
    /// the order of the rows.
    /// </summary>
    public class MarkerPeakSearchConfigPanelFactory : MarkerPanelFactoryBase
    {
        public MarkerPeakSearchConfigPanelFactory(IDataDictionary dataDictionary)
            : base(dataDictionary)
        {
            IsSuperMasterVisible = false;
        }  

        /// <summary>
        /// The view model gets a child of the parent's ViewLocator named "PeakSearchConfig", along
        /// with the same marker number and service context.
        /// </summary>
        protected override ViewModelBase InstantiateViewModel(int markerNumber, IViewModel parent, ServiceContext serviceContext)
        {
            return new MarkerPeakSearchConfigViewModel(markerNumber, parent, parent.ViewLocator.CreateChild("PeakSearchConfig"), serviceContext);
        }

        public void RegisterPeakExcursionKey(string keyOfPeakExcursionValue, string keyOfPeakExcursionState)
        {
            // The creator ignores markerNumber, so every marker's row binds to the same double
            // parameter. SafeGet runs each time the creator runs, not when this method registers
            // it. Units are parsed from the dB termination only.
            Func<int, ParamValue> newViewValue =
                markerNumber => new NumericParamValue(DataDictionary.SafeGet<IDoubleParameter>(keyOfPeakExcursionValue), "PeakExcursionValue", true)
                             {
                                 LabelFunc = SoftpanelResources.Methods.PeakExcursion,
                                 Units = Units.ParseWithoutSemantics(UnitTerminations.DbTermination)
                             };

            Func<int, ParamValue> viewValue =
                markerNumber => new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfPeakExcursionState), "PeakExcursionOnOff", BoolLabelType.OnOff);

            // The value row is added before its on/off row, so the pair stays adjacent in creator
            // order.
            ParamValueCreators.Add(newViewValue);
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterPeakThresholdKey(string keyOfPeakThresholdValue, string keyOfPeakThresholdState)
        {
            // The threshold value parses its units from the amplitude terminations, where the
            // excursion value uses the single dB termination.
            Func<int, ParamValue> newViewValue =
                markerNumber => new NumericParamValue(DataDictionary.SafeGet<IDoubleParameter>(keyOfPeakThresholdValue), "PeakThreshold", true)
                             {
                                 LabelFunc = SoftpanelResources.Methods.PeakThreshold,
                                 Units = Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations)
                             };

            Func<int, ParamValue> viewValue =
                markerNumber => new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfPeakThresholdState), "PeakThresholdOnOff", BoolLabelType.OnOff);

            ParamValueCreators.Add(newViewValue);
            ParamValueCreators.Add(viewValue);
        }

        public void RegisterPeakThresholdLineKey(string keyOfDataObject)
        {
            // The value is built with OffOn labels and then given OnOff as InitLabelType, the same
            // pattern the peak table key uses.
            Func<int, ParamValue> viewValue = markerNumber =>
                new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfDataObject), "PeakThresholdLine", BoolLabelType.OffOn)
                {
                    InitLabelType = BoolLabelType.OnOff,
                    LabelFunc = SoftpanelResources.Methods.PeakThresholdLine
                };

            ParamValueCreators.Add(viewValue);
        }

        public void RegisterPeakSearchModeKey(string keyOfDataObject, List<object> peakSearchModeEntries, Type enumType)
        {
            // Every created value gets the same caller-owned peakSearchModeEntries list instance,
            // so changing that list later affects all markers' rows.
            Func<int, ParamValue> viewValue = markerNumber =>
                new EnumParamValue(DataDictionary.SafeGet<IEnumParameter>(keyOfDataObject), peakSearchModeEntries, "PeakSearchMode")
                {
                    LabelFunc = SoftpanelResources.Methods.PeakSearchMode
                };

            ParamValueCreators.Add(viewValue);
        }

        public void RegisterPeakTableKey(string keyOfDataObject)
        {
            // The name "PeakTableOnOff" is the one SetPeakTableKeyVisibility searches for, so
            // renaming it here means renaming it there too.
            Func<int, ParamValue> viewValue = markerNumber =>
                new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfDataObject), "PeakTableOnOff", BoolLabelType.OffOn)
                {
                    InitLabelType = BoolLabelType.OnOff,
                    LabelFunc = SoftpanelResources.Methods.PeakTable
                };

            ParamValueCreators.Add(viewValue);
        }

        public void RegisterPeakTableSortKey(string keyOfDataObject, Dictionary<object, LabelProvider> peakTableSortEntries, Type enumType)
        {
            Func<int, ParamValue> viewValue = markerNumber =>
                new EnumParamValue(DataDictionary.SafeGet<IEnumParameter>(keyOfDataObject), peakTableSortEntries, "PeakTableSort")
                {
                    LabelFunc = SoftpanelResources.Methods.PeakTableSort
                };

            ParamValueCreators.Add(viewValue);
        }

        public void RegisterPeakTableReadOutKey(string keyOfDataObject)
        {
            // No entry list and no name are passed, so this row cannot be found by name the way
            // the peak table row is.
            Func<int, ParamValue> viewValue = markerNumber =>
                new EnumParamValue(DataDictionary.SafeGet<IEnumParameter>(keyOfDataObject), null, null)
                {
                    LabelFunc = SoftpanelResources.Methods.PeakTableReadout
                };

            ParamValueCreators.Add(viewValue);
        }

        public void RegisterDeltaToLimitLineKeys(string keyOfDeltaLimitLine, string keyOfDeltaLimitLineOnOff)
        {
            // dropdown list for the limit line names
            Func<int, ParamValue> viewValue1 = markerNumber =>
            {
                var paramValue = new EnumParamValue(DataDictionary.SafeGet<IEnumParameter>(keyOfDeltaLimitLine), null, null);

                // The label formats the DeltaToLimitLine resource with two empty strings, which
                // fills its first two placeholders with nothing. The lambda reruns each time the
                // label is requested.
                paramValue.LabelFunc = () => string.Format(SoftpanelResources.Methods.DeltaToLimitLine(), "", "");

                return paramValue;
            };

            // button for limit line on/off
            Func<int, ParamValue> viewValue2 = markerNumber =>
            {
                var paramValue = new BooleanParamValue(DataDictionary.SafeGet<IBooleanParameter>(keyOfDeltaLimitLineOnOff), "DeltaToLimitOn", BoolLabelType.OffOn);

                // The on/off button has empty label text, so only the dropdown created above
                // carries the DeltaToLimitLine wording.
                paramValue.LabelFunc = () => "";

                paramValue.InitLabelType = BoolLabelType.OnOff;

                return paramValue;
            };

            // The dropdown is added before its on/off button, keeping the pair adjacent and in
            // that order.
            ParamValueCreators.Add(viewValue1);
            ParamValueCreators.Add(viewValue2);
        }
        public void SetPeakTableKeyVisibility(bool state)
        {
            // Only entries already in ViewParameterList are changed; rows built after this call
            // keep whatever visibility they were created with. For example, state true sets Unset
            // and state false sets Hidden.
            for (int i = 0; i < ViewParameterList.Count; i++)
            {
                // The as-cast yields null when an entry has no row named "PeakTableOnOff" or that
                // row is not a BooleanParamValue, and such entries are skipped.
                var peakTableKey = ViewParameterList[i].FirstOrDefault(vp => vp.Name == "PeakTableOnOff") as BooleanParamValue;
                if (null != peakTableKey)
                    peakTableKey.Visibility = state ? VisibilityType.Unset : VisibilityType.Hidden;
            }
        }
    }


}
