/*
 * Builds the display-settings view for the noise figure measurement by registering values bound to
 * the measurement's data dictionary. The constructor adds the layout choice and its auto toggle,
 * an overlay-traces choice, a table-position number, and one true/false toggle for each result
 * type. It adds the data-display choice and the trace-to-memory action only when the license flag
 * is true. The overlay and table-position values hold a reference to the layout parameter, and
 * their modifiers set visibility from it. The trace-to-memory action's modifier reads the
 * results-ready flag.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using MethodsResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods;

namespace Xsa.Presentation.NoiseFigure
{
    internal class NfigDisplayViewData : DisplayViewData
    {
		public NfigDisplayViewData(IMeasurementEx meas, ValuesInfo info, Keysight.XFramework.Common.ServiceContext serviceContext)
			: base(meas, info, serviceContext)
        {
            AddLayout();
            AddOverlayTraces();
            AddTablePosition();

            // The flag is read once, at construction. The reference-trace values exist only if it
            // was true when this view was built; a later change does not add or remove them.
            bool licensed = Data.SafeGetValue<bool>(NameStrings.NF2FPLicense);
            if (licensed)
            {
                AddReferenceTrace();
            }

            AddResultDisplayViewData();
        }

        private void AddOverlayTraces()
        {
            // The modifier lambda captures this parameter and reads its Value each time it runs.
            // Visibility therefore follows the current layout, not the layout at construction.
            IEnumParameter viewType = Data.SafeGet<IEnumParameter>(NameStrings.Layout);
            EnumParamValue value = new EnumParamValue(Data, NameStrings.OverlayedTraces);
            value.LabelFunc = MethodsResources.OverlayTraces;
            value.Modifier = new ValueModifier<ParamValue>(
                (pv) =>
                {
                    // Example: with the layout set to SingleTrace the overlay choice is shown.
                    // With FullTable or any other layout it is hidden.
                    pv.IsVisible = (NoiseFigureEnums.Layout)viewType.Value == NoiseFigureEnums.Layout.SingleTrace;
                }, viewType);
            AddValue(value);
        }

        private void AddLayout()
        {
            EnumParamValue value = new EnumParamValue(Data, NameStrings.Layout);
            value.LabelFunc = MethodsResources.Layout;
            AddValue(value);

            // The auto toggle reuses the Layout label and is shown as On/Off.
            BooleanParamValue auto = new BooleanParamValue(Data, NameStrings.LayoutAuto);
            auto.InitLabelType = BoolLabelType.OnOff;
            auto.LabelFunc = MethodsResources.Layout;
            AddValue(auto);
        }

        private void AddTablePosition()
        {
            IEnumParameter viewType = Data.SafeGet<IEnumParameter>(NameStrings.Layout);
            NumericParamValue value = new NumericParamValue(Data, NameStrings.TablePosition);
            value.LabelFunc = MethodsResources.TablePosition;
            value.Modifier = new ValueModifier<ParamValue>(
                (pv) =>
                {
                    // Visible only in the FullTable layout and hidden in every other layout,
                    // including SingleTrace.
                    pv.IsVisible = (NoiseFigureEnums.Layout)viewType.Value == NoiseFigureEnums.Layout.FullTable;
                }, viewType);
            AddValue(value);
        }

        private void AddReferenceTrace()
        {
            EnumParamValue menu = new EnumParamValue(Data, NameStrings.DataDisplay);
            menu.LabelFunc = MethodsResources.DataDisplay;
            AddValue(menu);

            // Sets whether the trace-to-memory action below can be used.
            var resultReady = Data.SafeGet<IBooleanParameter>(NameStrings.ResultsReady);
            ActionValue value = new ActionValue("TraceToMemory");
            value.LabelFunc = MethodsResources.TraceToMemory;
            value.Action = () =>
            {
                // With no measurement attached, pressing the action does nothing.
                if (Measurement != null)
                {
                    var reftrace = Measurement.GetInterface<INoiseFigureReferenceTrace>();
                    // Asks the measurement's reference-trace interface to save; how the data is
                    // stored is left to that interface.
                    reftrace.Save();
                }
            };
            value.Modifier = new ValueModifier<ActionValue>(
                (av) =>
                {
                    // The action stays read-only while ResultsReady is false. Once results are
                    // ready it can be pressed.
                    av.IsReadOnly = !(bool)resultReady.Value;
                }, resultReady);

            AddValue(value);
        }

        private void AddResultDisplayViewData()
        {
            // Each result type gets its own boolean parameter and a True/False label. These
            // toggles are added after any reference-trace values.
            var showNoiseFigure = new BooleanParamValue(Data, NameStrings.ShowNfig);
            showNoiseFigure.InitLabelType = BoolLabelType.TrueFalse;
            showNoiseFigure.LabelFunc = MethodsResources.NoiseFigure;
            AddValue(showNoiseFigure);

            var showGain = new BooleanParamValue(Data, NameStrings.ShowGain);
            showGain.InitLabelType = BoolLabelType.TrueFalse;
            showGain.LabelFunc = MethodsResources.Gain;
            AddValue(showGain);

            var showNoiseFactor = new BooleanParamValue(Data, NameStrings.ShowNFac);
            showNoiseFactor.InitLabelType = BoolLabelType.TrueFalse;
            showNoiseFactor.LabelFunc = MethodsResources.NoiseFactor;
            AddValue(showNoiseFactor);

            var showYFactor = new BooleanParamValue(Data, NameStrings.ShowYFac);
            showYFactor.InitLabelType = BoolLabelType.TrueFalse;
            showYFactor.LabelFunc = MethodsResources.YFactor;
            AddValue(showYFactor);

            var showTEffective = new BooleanParamValue(Data, NameStrings.ShowTeff);
            showTEffective.InitLabelType = BoolLabelType.TrueFalse;
            showTEffective.LabelFunc = MethodsResources.TEffective;
            AddValue(showTEffective);

            var showPHot = new BooleanParamValue(Data, NameStrings.ShowPHot);
            showPHot.InitLabelType = BoolLabelType.TrueFalse;
            showPHot.LabelFunc = MethodsResources.PHot;
            AddValue(showPHot);

            var showPCold = new BooleanParamValue(Data, NameStrings.ShowPCold);
            showPCold.InitLabelType = BoolLabelType.TrueFalse;
            showPCold.LabelFunc = MethodsResources.PCold;
            AddValue(showPCold);
        }
    }
}
