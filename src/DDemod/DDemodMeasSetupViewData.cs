/*
 * Assembles the digital demodulation Meas Setup view by adding five local section labels and then
 * merging eight child view-data sets (settings, standard, time, demod, decode, advanced, limits,
 * global) into this one. Each child stays reachable through a property. Every child gets the same
 * measurement, ValuesInfo and ServiceContext, so one exclusion list governs the whole tree. Decode
 * is built only when SupportDecode is not excluded.
 */
using System;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Xsa.Presentation.DDemod;

namespace Xsa.Presentation.DDemod
{
    internal class DDemodMeasSetupViewData : MeasSetupViewData
    {
        private DDemodMeasSetupSettingsViewData _settingsViewData;
        private MeasStandardViewData _measStdViewData;
        private MeasTimeViewData _measTimeViewData;
        private MeasDemodViewData _measDemodViewData;
        private MeasDecodeViewData _measDecodeViewData;
        private AdvancedViewData _advancedViewData;
        private LimitsViewData _limitsViewData;
        private GlobalViewData _globalViewData;

        public DDemodMeasSetupViewData(IMeasurementEx meas, ValuesInfo info, ServiceContext context)
            : base(meas, info, context)
        {
            // Local labels are added before any merge, so they are registered ahead of the
            // children's values.
            AddLocalLabels();
            // Each child is assigned to its property inside the Merge argument, so the property
            // and the merged object are the same instance.
            this.Merge(SettingsViewData = new DDemodMeasSetupSettingsViewData(this.Measurement, info, this.ServiceContext));
            this.Merge(this.MeasStandard = new MeasStandardViewData(this.Measurement, info, this.ServiceContext));
            this.Merge(this.MeasTime = new MeasTimeViewData(this.Measurement, info, this.ServiceContext));
            this.Merge(this.Demod = new MeasDemodViewData(this.Measurement, info, this.ServiceContext));
            // When SupportDecode is excluded, no decode view is merged and the Decode property
            // stays null, so readers of Decode must check for null.
            if (!info.ExcludeKeys.Contains("SupportDecode"))
            {
                this.Merge(this.Decode = new MeasDecodeViewData(this.Measurement, info, this.ServiceContext));
            }
            this.Merge(this.Advanced = new AdvancedViewData(this.Measurement, info, this.ServiceContext));
            this.Merge(this.Limits = new LimitsViewData(this.Measurement, info, this.ServiceContext));
            this.Merge(this.Global = new GlobalViewData(this.Measurement, info, this.ServiceContext));
        }

        /// <summary>
        /// This is a plain backing-field property, set here only from the constructor; assigning it
        /// later replaces the reference but does not merge the new object.
        /// </summary>
        public DDemodMeasSetupSettingsViewData SettingsViewData
        {
            get
            {
                return _settingsViewData;
            }
            set
            {
                _settingsViewData = value;
            }
        }

        public MeasStandardViewData MeasStandard
        {
            get
            {
                return _measStdViewData;
            }
            set
            {
                _measStdViewData = value;
            }
        }

        public MeasTimeViewData MeasTime
        {
            get
            {
                return _measTimeViewData;
            }
            set
            {
                _measTimeViewData = value;
            }
        }

        public MeasDemodViewData Demod
        {
            get
            {
                return _measDemodViewData;
            }
            set
            {
                _measDemodViewData = value;
            }
        }

        public MeasDecodeViewData Decode
        {
            get
            {
                return _measDecodeViewData;
            }
            set
            {
                _measDecodeViewData = value;
            }
        }

        public AdvancedViewData Advanced
        {
            get
            {
                return _advancedViewData;
            }
            set
            {
                _advancedViewData = value;
            }
        }

        public LimitsViewData Limits
        {
            get
            {
                return _limitsViewData;
            }
            set
            {
                _limitsViewData = value;
            }
        }

        public GlobalViewData Global
        {
            get
            {
                return _globalViewData;
            }
            set
            {
                _globalViewData = value;
            }
        }

        /// <summary>
        /// Each LocalLabel is made from a key and a resource label function only, with no Data
        /// parameter passed, unlike the parameter values elsewhere in this view.
        /// </summary>
        private void AddLocalLabels()
        {
            LocalLabel label = new LocalLabel("Averaging")
            {
                LabelFunc = SoftpanelResources.Methods.Averaging,
            };
            this.AddValue(label);

            label = new LocalLabel("MeasSettings")
            {
                LabelFunc = SoftpanelResources.Methods.MeasSettings
            };
            this.AddValue(label);

            label = new LocalLabel("TouchSetting")
            {
                LabelFunc = SoftpanelResources.Methods.TouchSetting,
            };
            this.AddValue(label);

            label = new LocalLabel("GlobalSettings")
            {
                LabelFunc = SoftpanelResources.Methods.GlobalSettingsTitle,
            };
            this.AddValue(label);

            // The key comes from the AdvancedTab member rather than a literal, so it matches
            // whatever that member holds.
            label = new LocalLabel(AdvancedTab)
            {
                LabelFunc = SoftpanelResources.Methods.Advanced,
            };
            this.AddValue(label);
        }
    }
}
