/*
 * Shows WLAN channel-power results as a table of two rows by two segments, alongside the base
 * channel-power metrics, for radio standards where Utilities.IsTwo80 is true. Initialization reads
 * the radio standard, the per-segment power and PSD results, the fail flags and the limit states
 * from the measurement data. It then registers a dependency on the radio standard that switches
 * which of the two tables is visible. The table's cell getters read those cached parameters on
 * demand, and every cell returns an empty string while the standard is not of that kind.
 */
using System;
using System.Windows;
using Keysight.XFramework.Presentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation.Controls;
using Agilent.SA.Measurements.WlanEvm;
using Keysight.SA.Data;
using Agilent.SA.Types;
using System.Windows.Media;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;


namespace Xsa.Presentation.Chp
{
    public class WlanChpMetricsViewModel : ChpMetricsViewModel
    {
        #region Members

        /// <summary>
        /// Radio standard parameter; IsWlan8X8 and the table visibility switch both read it, so it
        /// has to be set before either is used.
        /// </summary>
        private IEnumParameter _radioStd;
        /// <summary>
        /// Per-segment results and fail flags: "first" feeds the Segment 1 columns and "second"
        /// feeds the Segment 2 columns, with row 0 holding channel power and row 1 holding PSD.
        /// </summary>
        private IDoubleParameter _firstChpResult;
        private IDoubleParameter _firstPsdResult;
        private IDoubleParameter _secondChpResult;
        private IDoubleParameter _secondPsdResult;
        private IBooleanParameter _psdLimitFailSeg1;
        private IBooleanParameter _powerLimitFailSeg1;
        private IBooleanParameter _psdLimitFailSeg2;
        private IBooleanParameter _powerLimitFailSeg2;

        /// <summary>
        /// Limit on-states shared by both segments; each fail cell pairs one of these with that
        /// segment's fail flag.
        /// </summary>
        private IBooleanParameter _powerLimitOn;
        private IBooleanParameter _psdLimitOn;

        #endregion

        #region Properties
        private bool IsWlan8X8
		{
            get
            {
                return Utilities.IsTwo80(this._radioStd);
            }
		}

        /// <summary>
        /// Resolves only after ConfigMetricsResultTable has added a table named "WlanChpResults" to
        /// Values.
        /// </summary>
        public LocalDataTable WlanChpResults { get { return (LocalDataTable)this.Values["WlanChpResults"]; } }
        
        #endregion

        #region Constructor & Action

        public WlanChpMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            // Only the exact type initializes here, so a subclass can call Initialize itself once
            // its own constructor has set up its state.
            if (GetType() == typeof(WlanChpMetricsViewModel))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// InitializeData must run before AddDependency, because the dependency captures _radioStd
        /// at creation; in the other order it would watch a null parameter.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            InitializeData();
            AddDependency();
        }

        private void AddDependency()
		{
			// Reruns the visibility switch whenever _radioStd changes and keeps the two tables
			// mutually exclusive, e.g. a standard for which IsTwo80 is true shows the WLAN table
			// and hides the main one.
			base.AddValue(new DependencyValue(this.Data, "RadioStdDependency", true, new object[] { this._radioStd })
			{
				ChangedAction = delegate()
				{
					if (this.IsWlan8X8)
					{
						this.ChpMainTableVisible.Value = false;
						this.WlanChpTableVisible.Value = true;
						return;
					}
					this.ChpMainTableVisible.Value = true;
					this.WlanChpTableVisible.Value = false;
				}
			});
		}

        protected override void AddViewValues()
        {
            base.AddViewValues();
            this.ConfigMetricsResultTable();
        }

        private void InitializeData()
        {
            // The "as" casts leave a field null if the stored parameter has a different type.
            _radioStd = this.Data.SafeGet("WLANRadioStd") as IEnumParameter;
            _firstChpResult = this.Data.SafeGet("WlanFirstChannelPower") as IDoubleParameter;
            _firstPsdResult = this.Data.SafeGet("WlanFirstChannelPsd") as IDoubleParameter;
            _secondChpResult = this.Data.SafeGet("WlanSecondChannelPower") as IDoubleParameter;
            _secondPsdResult = this.Data.SafeGet("WlanSecondChannelPsd") as IDoubleParameter;
            _psdLimitFailSeg1 = this.Data.SafeGet("WlanFirstPsdFail") as IBooleanParameter;
            _psdLimitFailSeg2 = this.Data.SafeGet("WlanSecondPsdFail") as IBooleanParameter;
            _powerLimitFailSeg1 = this.Data.SafeGet("WlanFirstPowerFail") as IBooleanParameter;
            _powerLimitFailSeg2 = this.Data.SafeGet("WlanSecondPowerFail") as IBooleanParameter;
            _powerLimitOn = this.Data.SafeGet<IBooleanParameter>("Power Limit State");
            _psdLimitOn = this.Data.SafeGet<IBooleanParameter>("PSD Limit State");

            // Sets the starting visibility for the current standard, and later changes arrive
            // through the dependency; for other standards the visibility values are left unchanged
            // here.
            if (IsWlan8X8)
            {
                ChpMainTableVisible.Value = false;
                WlanChpTableVisible.Value = true;
            }
        }

        private void ConfigMetricsResultTable()
        {
            // Registered before any column is added, because the WlanChpResults property looks the
            // table up in Values by this name.
            LocalDataTable displayWlanChpResults = new LocalDataTable("WlanChpResults");
            this.AddValue(displayWlanChpResults);
            // Fixed at two rows, row 0 for channel power and row 1 for PSD; every cell getter
            // asserts on any other index.
            displayWlanChpResults.RowCountFunction = () => {
				return 2;
			};

            // Five columns in display order: row header, segment 1 value, segment 1 pass/fail,
            // segment 2 value, segment 2 pass/fail.
            WlanChpResults.AddColumn(new TableResultColumn("RowHeader"){ GetFunction = GetRowHeader });
            WlanChpResults.AddColumn(new TableResultColumn("Seg1ResultColumn")
            {
                LabelFunction = SoftpanelResources.Methods.Segment1,
                GetFunction = GetSeg1Result
            });
            WlanChpResults.AddColumn(new TableResultColumn("Seg1FailColumn")
            {
                GetFunction = GetSeg1FailResult,
                StyleFunc = (i) =>
                {
                    return Brushes.Red;
                }
            });

            WlanChpResults.AddColumn(new TableResultColumn("Seg2ResultColumn")
            {
                LabelFunction = SoftpanelResources.Methods.Segment2,
				GetFunction = GetSeg2Result
			});
			WlanChpResults.AddColumn(new TableResultColumn("Seg2FailColumn"){ 
                GetFunction = GetSeg2FailResult,
                StyleFunc = (i) =>
                {
                	return Brushes.Red;
                }
            });
        }

        /// <summary>
        /// Row 0 gives the formatted first-segment channel power and row 1 the formatted PSD with a
        /// unit suffix, such as a value followed by "/MHz"; any other row trips a debug assert and
        /// yields an empty string.
        /// </summary>
        private string GetSeg1Result(int i)
        {
            if (!IsWlan8X8)
            {
                return string.Empty;
            }
                     
            string result = string.Empty;
            switch (i)
            {
                case 0:
                    result =  _firstChpResult.FormattedValue;
                    break;
                case 1:
                    result = _firstPsdResult.FormattedValue + GetPsdUnit();
                    break;
                default:
                    AssertUtil.DebugAssert("Unexpected row index of seg1 result", false);
                    break;
            }
            return result;
		}

		private string GetPsdUnit()
		{
			// The PSD Unit enum chooses the denominator: PerMegaHertz gives "/MHz", and any other
			// value falls back to "/Hz".
			PowerSpectralDensityUnit powerSpectralDensityUnit = (PowerSpectralDensityUnit)Data.SafeGet<IEnumParameter>("PSD Unit").Value;
            string unitString = "Hz";
			if (powerSpectralDensityUnit == PowerSpectralDensityUnit.PerMegaHertz)
			{
				unitString = "MHz";
			}
			return "/" + unitString;
		}

		/// <summary>
		/// Each row pairs a limit's on-state with the segment 1 fail flag, the power limit for row
		/// 0 and the PSD limit for row 1; GetPassFailResultStr turns that pair into the cell text.
		/// </summary>
		private string GetSeg1FailResult(int i)
		{
			if (!IsWlan8X8)
			{
				return string.Empty;
			}
			switch (i)
			{
				case 0:
                    return GetPassFailResultStr(_powerLimitOn.Value, _powerLimitFailSeg1.Value);
				case 1:
                    return GetPassFailResultStr(_psdLimitOn.Value, _psdLimitFailSeg1.Value);
				default:
					AssertUtil.DebugAssert("Unexpected row index of seg 1 fail result", false);
					return string.Empty;
			}
		}

		/// <summary>
		/// Same row layout as GetSeg1Result, but reads the second-segment power and PSD.
		/// </summary>
		private string GetSeg2Result(int i)
		{
            if (!IsWlan8X8)
            {
                return string.Empty;
            }
			string result = string.Empty;
			switch (i)
			{
				case 0:
					result = _secondChpResult.FormattedValue;
					break;
				case 1:
					result = _secondPsdResult.FormattedValue + GetPsdUnit();
					break;
				default:
					AssertUtil.DebugAssert("Unexpected row index of seg 2 result", false);
					break;
			}
			return result;
		}

		/// <summary>
		/// Mirrors GetSeg1FailResult using the segment 2 fail flags; both segments share the same
		/// limit on-states.
		/// </summary>
		private string GetSeg2FailResult(int i)
		{
			if (!IsWlan8X8)
			{
				return string.Empty;
			}
			switch (i)
			{
				case 0:
					return GetPassFailResultStr(_powerLimitOn.Value, _powerLimitFailSeg2.Value);
				case 1:
					return GetPassFailResultStr(_psdLimitOn.Value, _psdLimitFailSeg2.Value);
				default:
					AssertUtil.DebugAssert("Unexpected row index of seg 2 fail result", false);
					return string.Empty;
			}
		}        

        #endregion
    }

	/// <summary>
	/// Constant names for the channel-power and PSD results and their pass/fail counterparts.
	/// </summary>
	public class ChpResultNameStrings
	{
		public const string ChannelPower = "Channel Power";
		public const string ChannelPowerPassFail = "ChannelPowerPassFail";
		public const string PowerSpectralDensity = "PowerSpectralDensity";
		public const string PowerSpectralDensityPassFail = "PowerSpectralDensityPassFail";
	}
}
