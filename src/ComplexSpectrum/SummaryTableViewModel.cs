/*
 * Dialog page that summarizes the filter and FFT settings of the complex spectrum measurement.
 * During initialization it adds section labels for Filter and FFT, a touch-setting text, the span
 * and resolution bandwidth shown in frequency units, and the resolution bandwidth auto/manual
 * switch. It then lets ValueUtils add the page's remaining values by name and sets the page title.
 * The view is SummaryTableView, linked through the View attribute. Initialize runs from the
 * constructor only when the runtime type is exactly this class.
 */
using System;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.ComplexSpectrum
{
    [Keysight.XFramework.Presentation.View(typeof(SummaryTableView))]
    class SummaryTableViewModel : DialogPageViewModelEx
    {
        public SummaryTableViewModel(IViewDataEx viewData, Keysight.XFramework.Presentation.IViewModel parent, Keysight.XFramework.Common.Locator viewLocator,
                            Keysight.XFramework.Common.ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(SummaryTableViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();

            // The frequency units are parsed once and shared by both the span value and the
            // resolution bandwidth value.
            var freqUnits = Keysight.XFramework.Common.Units.ParseWithoutSemantics(UnitTerminations.FrequencyTerminations);

            Keysight.XFramework.Presentation.ILabel filter = new Keysight.XFramework.Presentation.LocalLabel("Filter");
            // Label functions are evaluated each time the label is read, so these captions follow
            // the current resource strings.
            filter.LabelFunc = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.Filter(); };
            this.AddValue(filter);

            Keysight.XFramework.Presentation.ILabel fft = new Keysight.XFramework.Presentation.LocalLabel("FFT");
            fft.LabelFunc = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FFT(); };
            this.AddValue(fft);

            var touchSetting = new Keysight.XFramework.Presentation.LocalStringValue("TouchSetting");
            // Unlike the label functions, this text is read once when the page is built and stored
            // as a fixed value.
            touchSetting.Value = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.TouchSetting();
            this.AddValue(touchSetting);

            //Span
            NumericParamValue digitalIfBwSpan = new NumericParamValue(this.Data, "SPEC_Span", null, true);
            // The local is named digitalIfBwSpan, but it is bound to SPEC_Span and labelled with
            // the span resource.
            digitalIfBwSpan.LabelFunc = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SpanFreq(); };
            digitalIfBwSpan.Units = freqUnits;
            this.AddValue(digitalIfBwSpan);

            //ResBW
            NumericParamValue resBw = new NumericParamValue(this.Data, "SPEC_ResBw", null, true);
            resBw.LabelFunc = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.ResBwBw(); };
            resBw.Units = freqUnits;
            this.AddValue(resBw);
            // Shown with Auto/Man labels, this controls whether SPEC_ResBw, added just above, is
            // set automatically or by hand.
            this.AddValue(new BooleanParamValue(this.Data, "SPEC_ResBwAutoMan", BoolLabelType.AutoMan));
            
            // Runs after the explicit values are added, so those are already registered on the
            // page before the name-based pass.
            ValueUtils.AddValuesByName(this, this.ViewData, null, null);//add rest parameters

            this.Name.GetFunction = () => { return Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.FilterFftSummaryTableTitle(); };
        }
    }
}
