/*
 * Builds the LTE advanced settings dialog page, which covers averaging, result format, EVM and
 * power reporting, phase noise, antenna grouping and UE-RS weight display parameters. It also
 * tracks the link type parameter and republishes it as CurrentLinkType, both at setup and whenever
 * the parameter changes. The view can then show or hide settings that depend on the link
 * direction.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.Measurements.VSA;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Evm
{
    [View(typeof(LteSettingAdvView))]
    public class LteSettingAdvViewModel : DialogPageViewModelEx
    {
        #region Fields
        /// <summary>
        /// Link type parameter from the measurement data. It may be null; in that case the initial
        /// SetVisibility call is skipped.
        /// </summary>
        private IEnumParameter _direction;
        #endregion

        #region Properties
        /// <summary>
        /// Refreshed by SetVisibility on initialization and when the link type parameter changes.
        /// </summary>
        public LteLinkType CurrentLinkType { get; set; }
        #endregion

        public LteSettingAdvViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs here only for this exact type, so a derived page is left to run its
            // own setup.
            if (this.GetType() == typeof(LteSettingAdvViewModel))
            {
                this.Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            this.Name.GetFunction = () => SoftpanelResources.Methods.AdvancedSettingsTitle();

            // Measurement settings
            var averageSetup = new LocalLabel("AverageSetup") { LabelFunc = () => SoftpanelResources.Methods.AverageSetup() };
            this.AddValue(averageSetup);
            var resultFormat = new LocalLabel("ResultFormat") { LabelFunc = () => SoftpanelResources.Methods.ResultFormat() };
            this.AddValue(resultFormat);
            var touchSetting = new LocalStringValue("TouchSetting") { Value = SoftpanelResources.Methods.TouchSetting() };
            this.AddValue(touchSetting);
            _direction = this.Data.SafeGet<IEnumParameter>(DemodLTEParamDefinitions.DemodLTELinkType);
            // The dependency value watches _direction and calls SetVisibility when it changes,
            // keeping CurrentLinkType in step after setup.
            this.AddValue(new DependencyValue(this.Data, "ActiveResultListDependency", _direction) { ChangedAction = SetVisibility });
            if (_direction != null)
            {
                // Sets CurrentLinkType once up front, so the view starts from the current link
                // type instead of waiting for the first change.
                SetVisibility();
            }

            this.IncludeValuesByName(this.ViewData,
                NameStringNewMeas.AvgType,
                NameStringMeas.AverageFast,
                NameStringMeas.AverageUpdate,
                NameStringMeas.AverageUpdateIsCnt,
                DemodLTEPostParamDefinitions.DemodLTEReportEvmInDb,
                DemodLTEPostParamDefinitions.DemodLTEUseRelPowerLvls,
                DemodLTEPostParamDefinitions.DemodLTEPowerBoostNormalize,
                DemodLTEParamDefinitions.PhNoiseOpt,
                "DemodLTENumElementsPerAntennaGroup",
                "DemodLTEAntennaElementSpacing",
                "AntennaProperties",
                "ResultFormatUERSWeights",
                "DemodLTEUERSCompChannelResp",
                "DemodLTEUERSWeightsInRealImag",
                "DemodLTEUERSWeightsDispMode");
        }

        private void SetVisibility()
        {
            // The enum parameter's value is cast straight to LteLinkType. The property change is
            // raised by hand because the auto-property setter raises none.
            CurrentLinkType = (LteLinkType)_direction.Value;
            this.NotifyOfPropertyChange(() => CurrentLinkType);
        }
    }
}
