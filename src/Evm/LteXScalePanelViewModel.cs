using Agilent.SA.Vsa;
namespace Xsa.Presentation.Evm
{
    using System;
    using System.Collections.Generic;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Measurements;
    using Agilent.SA.Measurements.VSA;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// View model for Lte Xscale panel
    /// </summary>
    [View(typeof(Xsa.Presentation.Evm.LteXScalePanelView))]
    public class LteXScalePanelViewModel : SettingsPanelViewModelEx
    {
        // the one and only one instance of each view value
        private BooleanParamValue _autoScaleAV;

        /// <summary>
        /// XRef level view value
        /// </summary>
        private NumericParamValue _xRefLvlAV;

        /// <summary>
        /// Width view value
        /// </summary>
        private NumericParamValue _widthAV;

        /// <summary>
        /// Ref Position 
        /// </summary>
        private EnumParamValue _xRefPosAV;

        /// <summary>
        /// Center/Span or Start/Stop
        /// </summary>
        private EnumParamValue _freqAnnot;

        /// <summary>
        /// Display all lines (true) or only one line (false)
        /// </summary>
        private BooleanParamValue _allLines;

        /// <summary>
        /// Initializes a new instance of the <see cref="LteXScalePanelViewModel" /> class.
        /// </summary>
        /// <param name="viewData">Localized view data</param>
        public LteXScalePanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Must be this exact type. Don't want this for derivations.
            if (this.GetType() == typeof(LteXScalePanelViewModel))
            {
                // Only the exact type initializes here; a derived panel calls Initialize(viewData)
                // itself, so its values are not added twice.
                this.Initialize(viewData);
            }
        }

        /// <summary>
        /// Gets the trace index
        /// </summary>
        protected int ActiveTrcInx
        {
            // Unlike ActiveTrcInxParam, this casts the entry directly, so a missing entry throws
            // instead of going through SafeGet.
            get { return ((IIntParameter)Measurement.DataDictionary[NameStringTraces.ActiveTrace]).Value; }
        }

        /// <summary>
        /// Gets the parameter that contains the trace index
        /// </summary>
        protected IIntParameter ActiveTrcInxParam
        {
            get { return Measurement.DataDictionary.SafeGet<IIntParameter>(NameStringTraces.ActiveTrace); }
        }

        /// <summary>
        /// Initialize() used by the inheritance behavior of Softpanel Xml's
        /// </summary>
        /// <param name="viewData"> localized viewdata</param>
        protected void Initialize(IViewDataEx viewData)
        {
            this.Initialize();

            // XScaleAuto array
            IBooleanParameterArray autoParams = Measurement.DataDictionary.SafeGet<IBooleanParameterArray>(NameStringTrace.XScaleAuto);
            // The active trace parameter is 1-based while the arrays are 0-based, so trace 1 reads
            // element 0. The Modifier re-points the value whenever the active trace changes.
            _autoScaleAV = new BooleanParamValue(autoParams, ActiveTrcInxParam.Value - 1, LteUiNames.XScaleAuto, BoolLabelType.Checkbox) 
            { 
                LabelFunc = SoftpanelResources.Methods.AutoScaling, 
                TrueLabelFunc = SoftpanelResources.Methods.On,
                FalseLabelFunc = SoftpanelResources.Methods.Off,
                Modifier = new ValueModifier<ParamValue>((pv) => 
                    { pv.ActiveIndex = ActiveTrcInxParam.Value - 1; }, ActiveTrcInxParam),    
            };

            AddValue(_autoScaleAV);

            // XRefValue array
            IDoubleParameterArray doubleParams = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.XRefValue);
            // No units at construction; UpdateXUnits replaces them with units taken from the
            // selected trace's data.
            _xRefLvlAV = new NumericParamValue(doubleParams, ActiveTrcInxParam.Value - 1, LteUiNames.XRefValue, true) 
            { 
                LabelFunc = SoftpanelResources.Methods.RefValue,
                Units = Units.NoUnits,
                Converter = new NumericConverter(Units.NoUnits),
                Modifier = new ValueModifier<ParamValue>((pv) => 
                    { pv.ActiveIndex = ActiveTrcInxParam.Value - 1; }, ActiveTrcInxParam)
            };

            AddValue(_xRefLvlAV);

            // XWidth array
            doubleParams = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.XWidth);
            _widthAV = new NumericParamValue(doubleParams, ActiveTrcInxParam.Value - 1, LteUiNames.XWidth, true) 
            { 
                LabelFunc = SoftpanelResources.Methods.Width,
                Units = Units.NoUnits,
                Converter = new NumericConverter(Units.NoUnits),
                Modifier = new ValueModifier<ParamValue>((pv) => 
                    { pv.ActiveIndex = ActiveTrcInxParam.Value - 1; }, ActiveTrcInxParam)
                };

            AddValue(_widthAV);
           
            // XRefPos array
            IEnumParameterArray eparms = Measurement.DataDictionary.SafeGet<IEnumParameterArray>(NameStringTrace.XRefPos);
            // Only Left, Center and Right get labels; the EnumParamValue offers just these
            // positions.
            Dictionary<object, LabelProvider> labelProvider = new Dictionary<object, LabelProvider>();
            labelProvider.Add(XReferencePos.Left, new LabelProvider(EnumDisplayNames.Methods.Left));
            labelProvider.Add(XReferencePos.Center, new LabelProvider(EnumDisplayNames.Methods.PositionCenter));
            labelProvider.Add(XReferencePos.Right, new LabelProvider(EnumDisplayNames.Methods.Right));
            _xRefPosAV = new EnumParamValue(eparms, ActiveTrcInxParam.Value - 1, typeof(XReferencePos), labelProvider, LteUiNames.XRefPos)
                { 
                    LabelFunc = SoftpanelResources.Methods.ReferencePosition,
                    Modifier = new ValueModifier<ParamValue>((pv) => 
                    { pv.ActiveIndex = ActiveTrcInxParam.Value - 1; }, ActiveTrcInxParam)
                };
            AddValue(_xRefPosAV);

            // FreqAnnotation
            IEnumParameter eparm = Measurement.DataDictionary.SafeGet<IEnumParameter>(NameStringMeas.XCenterFreq);
            labelProvider = new Dictionary<object, LabelProvider>();
            labelProvider.Add(FreqAnnotationType.CenterResolutionBandwidth, new LabelProvider(EnumDisplayNames.Methods.CenterSpan));
            labelProvider.Add(FreqAnnotationType.StartStop, new LabelProvider(EnumDisplayNames.Methods.StartStop));
            // Frequency annotation is one value for the whole measurement, not per trace, so it
            // has no index or Modifier.
            _freqAnnot = new EnumParamValue(eparm, labelProvider, null)
                { 
                    LabelFunc = SoftpanelResources.Methods.FrequencyAnnotation
                };
            AddValue(_freqAnnot);

            // Display all traces option
            IBooleanParameter bparms = Measurement.DataDictionary.SafeGet<IBooleanParameter>(NameStringTraces.DisplayAllLines);
            // Display all lines is likewise a single value shared by all traces.
            _allLines = new BooleanParamValue(bparms, null, BoolLabelType.Checkbox)
                {
                    LabelFunc = SoftpanelResources.Methods.DisplayAllLines,
                    TrueLabelFunc = SoftpanelResources.Methods.On,
                    FalseLabelFunc = SoftpanelResources.Methods.Off
                };
            AddValue(_allLines);
        }

        /// <summary>
        /// OnSelectedResultChanged for all the derivations
        /// </summary>
        /// <param name="e">passes the selection</param>
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultChanged(e);
            SwitchContexts(e);
        }

        private void SwitchContexts(SelectionChangeInfo e)
        {
            // Selections with no view model, or one that is not an LTE trace result, leave the
            // panel unchanged.
            IViewModel selection = this.NavigationService.GetViewModel(e.Selection);
            if (selection == null)
            {
                return;
            }

            if (!(selection is LteTraceResultViewModel))
            {
                return;
            }

            LteTraceResultViewModel result = selection as LteTraceResultViewModel;

            // Cludge alert:
            // For those measurements that don't have a viewmultitrace, just let a traceresultviewhost be the one and only.  The title of that result is the same as the one and only trace, except for the  summary result.  (MSLMT-1403 is the intent, in which a summary indx of 0 would shut off all of this nonsense.  The alternative was to add a lot of checks in the PUB files
            string traceTitle = (string)result.WindowTitleParamValue.Parameter.Value;

            // Change the active trace based on the selected trace in the tree.
            ActiveTrcInxParam.Value = result.TraceIndex;
            // A title containing "Summary" in any case hides every X scale setting, since a
            // summary result has no X axis to scale. Any other title shows them all again, so
            // switching back restores the panel.
            if (traceTitle.IndexOf("Summary", StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                // disable all if members.
                _autoScaleAV.IsVisible = false;
                // The two global settings are hidden too, so the summary view shows an empty
                // panel.
                _xRefLvlAV.IsVisible = false;
                _widthAV.IsVisible = false;
                _xRefPosAV.IsVisible = false;
                _allLines.IsVisible = false;
                _freqAnnot.IsVisible = false;
            }
            else
            {
                // enable all params
                _autoScaleAV.IsVisible = true;
                _xRefLvlAV.IsVisible = true;
                _widthAV.IsVisible = true;
                _xRefPosAV.IsVisible = true;
                _allLines.IsVisible = true;
                _freqAnnot.IsVisible = true;
            }

            // Update the units for x ref & width
            UpdateXUnits();
        }

        /// <summary>
        /// Must run after the active trace is updated, because the suffix is read from the element
        /// for the new trace.
        /// </summary>
        private void UpdateXUnits()
        {
            // The units of x ref
            IDoubleParameterArray pDoubleArray1 = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.XRefValue);
            // Same 1-based to 0-based adjustment as in the Modifiers; an active trace of 0 would
            // give index -1.
            string xRefValueUnits = pDoubleArray1[ActiveTrcInxParam.Value - 1].FormattedValueSuffix;

            // The units of x width
            IDoubleParameterArray pDoubleArray2 = Measurement.DataDictionary.SafeGet<IDoubleParameterArray>(NameStringTrace.XWidth);
            string xWidthUnits = pDoubleArray2[ActiveTrcInxParam.Value - 1].FormattedValueSuffix;
            
            // Get the Keysight.XFramework.Common.Units and Keysight.XFramework.Common.NumericConverter
            Units u1;
            // Looked up by name in Values, which holds the same instances as the fields.
            ValueConverter c1;
            // For example, a suffix "Hz" gives frequency units with the default converter, so
            // reference value and width show as frequencies.
            UnitsAndConverter.GetUnitsAndConverter(xRefValueUnits, out u1, out c1);
            ((NumericParamValue)Values[LteUiNames.XRefValue]).Units = u1;
            ((NumericParamValue)Values[LteUiNames.XRefValue]).Converter = c1;

            // Width gets its own lookup because its suffix can differ from the reference value's
            // suffix.
            Units u2;
            ValueConverter c2;
            UnitsAndConverter.GetUnitsAndConverter(xWidthUnits, out u2, out c2);
            ((NumericParamValue)Values[LteUiNames.XWidth]).Units = u2;
            ((NumericParamValue)Values[LteUiNames.XWidth]).Converter = c2;

            ((NumericParamValue)Values[LteUiNames.XRefValue]).NotifyChange();
            ((NumericParamValue)Values[LteUiNames.XWidth]).NotifyChange();
        }
    }
}
