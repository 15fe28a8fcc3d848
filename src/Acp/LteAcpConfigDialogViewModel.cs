/*
 * Builds the non-modal LTE ACP configuration dialog. One view data object combines the ACP data
 * with the LteCc data, and five tabs share it: CcConfig, Offset, Limits, Inner Offset and Inner
 * Limits.
 */
using Keysight.XFramework;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Acp
{
    internal class LteAcpConfigDialogViewModel : DialogViewModelEx
    {
        public LteAcpConfigDialogViewModel(IMeasurementEx meas, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(meas, parent, viewLocator, serviceContext)
        {
            // Derived types skip this call; only the exact type initializes here.
            if (GetType() == typeof(LteAcpConfigDialogViewModel))
            {
                Initialize(valuesInfo);
            }
        }

        protected void Initialize(ValuesInfo valuesInfo)
        {
            Initialize();

            AcpConfigViewData viewData = new AcpConfigViewData(Measurement, valuesInfo, ServiceContext);
            // Merging the LteCc data into the ACP view data lets one object serve every tab,
            // including the CcConfig tab, which stands where the ACP dialog has its Carrier tab.
            viewData.Merge(new LteCcViewData(Measurement, valuesInfo, ServiceContext));

            this.AddChild(new LteCcConfigViewModel(viewData, this, ViewLocator.CreateChild("CcConfig"), ServiceContext), true);
            this.AddChild(new AcpOffsetTabViewModel(viewData, this, ViewLocator.CreateChild("Offset"), ServiceContext), true);
            this.AddChild(new AcpLimitTabViewModel(viewData, this, ViewLocator.CreateChild("Limits"), ServiceContext), true);

            // The inner offset and inner limit tabs are added after the outer Offset and Limits
            // tabs, with their own child locators.
            this.AddChild(new AcpInnerOffsetTabViewModel(viewData, this, ViewLocator.CreateChild("Inner Offset"), ServiceContext), true);
            this.AddChild(new AcpInnerOffsetLimitTabViewModel(viewData, this, ViewLocator.CreateChild("Inner Limits"), ServiceContext), true);

            Name.GetFunction = () => SoftpanelResources.Configuration;
        }

        public override DialogKind Kind => DialogKind.NonModal;
    }
}
