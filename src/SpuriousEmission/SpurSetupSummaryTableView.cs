/*
 * Shows the measurement setup summary table. Four parameters from the view data are added with
 * custom resource labels, then every other value except those keys, and the table title is set.
 * Each Add helper records its key in excludeKeys before adding its value, so
 * ValueUtils.AddAllValuesExcept skips those keys and each of the four appears once.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Keysight.XFramework.Controls;
using Keysight.XFramework;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.SpuriousEmission;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpuriousEmission
{
    /// <summary>
    /// Interaction logic for SpurSetupSummaryTableView.xaml
    /// </summary>
    public partial class SpurSetupSummaryTableView : Keysight.XFramework.Controls.View
    {
        #region constructors

        public SpurSetupSummaryTableView()
        {
            // Loads the control's XAML-defined content.
            InitializeComponent();
        }

        #endregion
    }

    [Keysight.XFramework.Presentation.View(typeof(SpurSetupSummaryTableView))]
    internal class SpurSetupSummaryTableViewModel : DialogPageViewModelEx
    {
        #region constructors

        public SpurSetupSummaryTableViewModel(IViewDataEx viewData, IViewModel parent,
            Locator viewLocator, ServiceContext serviceContext)
            :base(viewData, parent, viewLocator, serviceContext)	
        {
            // Initialize runs only for this exact class, and it receives the constructor's
            // viewData for the final bulk add.
            if (this.GetType() == typeof(SpurSetupSummaryTableViewModel))
            {
                this.Initialize(viewData);
            }
        }

        #endregion

        #region initialization

        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();

            // Collects the keys already added with custom labels. It must be filled before
            // AddAllValuesExcept runs.
            List<string> excludeKeys = new List<string>();

            AddAverageNumber(excludeKeys);
            AddAverageMode(excludeKeys);
            AddUseGlobalCenterFrequency(excludeKeys);
            AddNoiseFloorExtensions(excludeKeys);

            // This must run after the four helpers. Called earlier, excludeKeys would be empty and
            // these four keys would be added a second time with their default labels.
            ValueUtils.AddAllValuesExcept(this, viewData, excludeKeys);

            Name.GetFunction = () => SoftpanelResources.MeasSetupSummaryTableTitle;
        }

        private void AddAverageNumber(List<string> excludeKeys)
        {
            excludeKeys.Add("Average Number");

            // The returned value is cast to its concrete type and gets its label function set
            // before AddValue, so the row is added already relabelled.
            NumericParamValue value = (NumericParamValue)ViewData.SafeGetCopy<NumericParamValue>("Average Number");
            value.LabelFunc = SoftpanelResources.Methods.AverageNumber1;

            AddValue(value);
        }

        private void AddAverageMode(List<string> excludeKeys)
        {
            excludeKeys.Add("Average Mode");

            // Same pattern as Average Number: record the key, fetch the value, relabel it, add it.
            EnumParamValue value = (EnumParamValue)ViewData.SafeGetCopy<EnumParamValue>("Average Mode");
            value.LabelFunc = SoftpanelResources.Methods.AvgMode;

            AddValue(value);
        }

        private void AddUseGlobalCenterFrequency(List<string> excludeKeys)
        {
            excludeKeys.Add("UseGlobalCF");

            // The UseGlobalCF key is shown under the GlobalCF resource label.
            BooleanParamValue value = (BooleanParamValue)ViewData.SafeGetCopy<BooleanParamValue>("UseGlobalCF");
            value.LabelFunc = SoftpanelResources.Methods.GlobalCF;

            AddValue(value);
        }

        private void AddNoiseFloorExtensions(List<string> excludeKeys)
        {
            excludeKeys.Add("NoiseCorrections");

            // The NoiseCorrections key is shown under the NFE resource label.
            EnumParamValue value = (EnumParamValue)ViewData.SafeGetCopy<EnumParamValue>("NoiseCorrections");
            value.LabelFunc = SoftpanelResources.Methods.NFE;

            AddValue(value);
        }
        #endregion
    }
}
