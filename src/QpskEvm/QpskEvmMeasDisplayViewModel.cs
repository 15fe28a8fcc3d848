/*
 * Measurement display settings panel whose vector and constellation options are shown only while
 * the selected result is the polar one. Its locator is a child named MeasDisplay under the
 * parent's locator, and it reuses the parent's service context.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    [View(typeof(QpskEvmMeasDisplayView))]
    internal sealed class QpskEvmMeasDisplayViewModel : SettingsPanelViewModelEx
    {
        public QpskEvmMeasDisplayViewModel(IViewDataEx viewData, ViewModelBase parent)
            : base(viewData, parent, parent.ViewLocator.CreateChild("MeasDisplay"), parent.ServiceContext)
        {
            this.Initialize();
            ValueUtils.AddValuesByName(this, viewData);
            this.Name.GetFunction = () => SoftpanelResources.Methods.MeasDisplay();
        }
        
        protected override void OnSelectedResultChanged(SelectionChangeInfo e)
        {
            // The base handler runs before the visibility is changed.
            base.OnSelectedResultChanged(e);
            var anyResultsSelected = false;
            // An empty selection leaves the flag false, and any leaf name other than Polar sets it
            // false too, so in both cases all six options are hidden.
            if (e.Selection != Locator.Empty)
            {
                anyResultsSelected = e.Selection.LeafTokenName == "Polar";
            }

            // Each call shows or hides the named value in this panel's values using the same flag,
            // so the six options always share one visibility.
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "VecAndConstln");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "ChipOffset");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "IqChips");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "45DegRot");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "FullVector");
            ViewModelUtils.ToggleVMVisibility(anyResultsSelected, this.Values, "Interpolation");
        }

    }
}
