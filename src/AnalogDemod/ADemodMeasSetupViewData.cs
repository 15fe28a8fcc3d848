/*
 * Builds the analog-demodulation measurement-setup view data, which is a flat set of values
 * assembled from several child view data objects. The constructor first adds local labels and an
 * optional auto-scale action to itself. It then creates the settings, filters, advanced and global
 * children, each from the same measurement, values info and service context, and merges each one
 * into this object in turn. The auto-scale action does no work itself and hands off to an
 * interface fetched from the measurement when it is invoked.
 */
using System.Linq;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using XStringResources = Agilent.SA.Application.ResourceCatalog.SoftpanelResources;
using Agilent.SA.InstInterfaces;

namespace Xsa.Presentation.AnalogDemod
{
	internal class ADemodMeasSetupViewData : MeasSetupViewData
	{
		private MeasSetupSettingsViewData _settingsViewData;
		private FiltersViewData _filtersViewData;
		private AdvancedViewData _advancedViewData;
		private GlobalViewData _globalViewData;
		private ADemodLimitViewData _limitViewData;

		/// <summary>
		/// Labels and the auto-scale action are added before any child is merged. Each child is
		/// built from the base class's Measurement and ServiceContext, not from the raw constructor
		/// arguments.
		/// </summary>
		public ADemodMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context) : base(meas, info, context)
		{
            AddLocalLabels();
            AddAutoScale();
		    SettingsViewData = new MeasSetupSettingsViewData(Measurement, info, ServiceContext);
			Merge (SettingsViewData);

		    FiltersViewData = new FiltersViewData(Measurement, info, ServiceContext);
			Merge (FiltersViewData);

		    AdvancedViewData = new AdvancedViewData(Measurement, info, ServiceContext);
			Merge (AdvancedViewData);

		    GlobalViewData = new GlobalViewData(Measurement, info, ServiceContext);
			Merge (GlobalViewData);
		}

		public MeasSetupSettingsViewData SettingsViewData
		{
			get { return _settingsViewData; }
			set { _settingsViewData = value; }
		}

		public FiltersViewData FiltersViewData
		{
			get { return _filtersViewData; }
			set { _filtersViewData = value; }
		}

		public AdvancedViewData AdvancedViewData
		{
			get { return _advancedViewData; }
			set { _advancedViewData = value; }
		}

		public GlobalViewData GlobalViewData
		{
			get { return _globalViewData; }
			set { _globalViewData = value; }
		}

		public ADemodLimitViewData LimitViewData
		{
			get { return _limitViewData;}
			set { _limitViewData = value;}
		}

        #region AddLocalLabels

        /// <summary>
        /// Registers five label values under fixed keys. Each LabelFunc is given the resource
        /// method itself, as a method group rather than its result, so the text is produced
        /// whenever the label asks for it.
        /// </summary>
        private void AddLocalLabels()
        {
            LocalLabel averaging = new LocalLabel("Averaging");
            averaging.LabelFunc = XStringResources.Methods.Averaging;
            AddValue(averaging);

            LocalLabel measSet = new LocalLabel("MeasSettings");
            measSet.LabelFunc = XStringResources.Methods.MeasSettings;
            AddValue(measSet);

            LocalLabel touchSet = new LocalLabel("TouchSetting");
            touchSet.LabelFunc = XStringResources.Methods.TouchSetting;
            AddValue(touchSet);

            LocalLabel glblSet = new LocalLabel("GlobalSettings");
            glblSet.LabelFunc = XStringResources.Methods.GlobalSettingsTitle;
            AddValue(glblSet);

            //Add the LocalLabel for advanced tab
            var advLabel = new LocalLabel(AdvancedTab);
            advLabel.LabelFunc = XStringResources.Methods.Advanced;
            AddValue(advLabel);
        }

		private void AddAutoScale()
		{
		    // When the key is excluded, no action value is registered at all, so the setup has no
		    // auto-scale entry.
		    if (ValuesInfo.ExcludeKeys.Contains ("DoAutoScaleImmediateAction"))
                return;

            ActionValue iAction = new ActionValue("DoAutoScaleImmediateAction");
		    iAction.LabelFunc = XStringResources.Methods.AutoBWScale;
		    iAction.Action = this.DoAutoScale;
		    AddValue(iAction);
		}

		/// <summary>
		/// The demod info provider is looked up from the measurement on every invocation and not
		/// cached, then told to run its auto-scale.
		/// </summary>
		private void DoAutoScale()
		{
			var measInfoProv = Measurement.GetInterface<Agilent.SA.Measurements.ADemod.IDemodMeasInfoProvider>();
            measInfoProv.RunAutoScale();
        }
        #endregion AddLocalLabels
    }
}
