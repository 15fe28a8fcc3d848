/*
 * Builds the view model for the AM demodulation measurement and keeps the active view name and the
 * marker table switch in step with each other. Initialize creates the view data and adds views,
 * hardkey panels, the measurement bar and the block diagram. It also ties marker table parameters
 * to the active view, then recalls the saved view state. Two dependency values link the
 * "ActiveViewName" string and the "MarkerTableState" boolean. Marker X and Y units are chosen by
 * index, and the AF spectrum Y unit follows the "AfSpectrumUnitAM" enum.
 */
namespace Xsa.Presentation.AnalogDemod
{
    using Agilent.SA.Graph.DrawEngine;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Measurements.ADemod;
    using Agilent.SA.Types;
    using Keysight.SA.Data;
    using Keysight.SA.Hooks;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System;
    using System.Collections.Generic;

    public class AmViewModel : ADemodMeasBaseViewModel
    {
        #region Constructors

        public AmViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext) : base(meas, parent, locator, serviceContext)
        {
            // The setup runs here only when the object is exactly an AmViewModel. A derived type
            // skips it and must call Initialize itself, so the setup does not run partway through
            // its construction.
            if (GetType() == typeof(AmViewModel))
            {
                Initialize();
            }
        }

        #endregion Constructors

        #region Methods

        protected void Initialize()
        {
            // The base setup runs before ViewData is assigned, and the views and panels below are
            // added after it.
            base.Initialize();

            ViewData = new AmMeasViewData(Measurement, null, ServiceContext).GetInitialized();
            AddViews();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();

            IStringParameter activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");
            // Indexes 0 through 11 each get a modifier that re-evaluates whenever activeViewName
            // changes. That parameter becomes read-only only while the name is exactly "Quad".
            // Marker-table view names such as "RfSpectrumMarkerTable" leave it editable.
            for (int index = 0; index < 12; ++index)
            {
                _markerSettingsFactory.GetMarkerTableViewParameter(index).Modifier = new ValueModifier<ParamValue>((param) => 
                {
                    param.IsReadOnly = activeViewName.Value.Equals("Quad");
                }, activeViewName);
            }

            //Note:Recall selected view UI state.
            RecallUserViewState();
        }

        #endregion Methods

        #region Overrides

        /// <summary>
        /// Swaps in the analog demodulation trace detector panel, placed under a child locator
        /// named "Trace".
        /// </summary>
        protected override void AddTraceHardkeyPanel()
        {
            AddChild(new ADemodTraceDetectorHardkeyPanelViewModel(Measurement, this, ViewLocator.CreateChild("Trace"), ServiceContext));
        }

        protected override void AddViews()
        {
            base.AddViews();
            Dictionary<object, string> viewStrings = new Dictionary<object, string>();
            viewStrings.Add(ADemodViews.Quad, "Quad");
            viewStrings.Add(ADemodViews.RfSpectrum, "RF Spectrum");
            viewStrings.Add(ADemodViews.DemodWfm, "Demod Waveform");
            viewStrings.Add(ADemodViews.AfSpectrum, "AF Spectrum");
        }

        protected override void AddDependencies()
        {
            IBooleanParameter markerTableState = Data.SafeGet<IBooleanParameter>("MarkerTableState");
            IStringParameter activeViewName = Data.SafeGet<IStringParameter>("ActiveViewName");

            // Sets the table flag from the view name. The four plain view names clear the flag and
            // the three "...MarkerTable" names set it. Any other name leaves it unchanged.
            AddValue(new DependencyValue(Data, "ActiveViewNameDependency", true, activeViewName)
            {
                ChangedAction = () =>
                {
                    switch (activeViewName.Value)
                    {
                        case "Quad":
                            markerTableState.Value = false;
                            break;
                        case "RF Spectrum":
                            markerTableState.Value = false;
                            break;
                        case "Demod Waveform":
                            markerTableState.Value = false;
                            break;
                        case "AF Spectrum":
                            markerTableState.Value = false;
                            break;
                        case "RfSpectrumMarkerTable":
                            markerTableState.Value = true;
                            break;
                        case "DemodWfmMarkerTable":
                            markerTableState.Value = true;
                            break;
                        case "AfSpectrumMarkerTable":
                            markerTableState.Value = true;
                            break;
                        default:
                            break;
                    }
                }
            });

            // Sets the view from the table flag. Turning it on moves a plain view to its table
            // variant: RF Spectrum goes to ViewInfos[4], Demod Waveform to [5] and AF Spectrum to
            // [6]. Turning it off moves back to [1], [2] and [3]. Quad has no table variant, so
            // turning the flag on while Quad is active changes nothing. For example, true with
            // "Demod Waveform" selects ViewInfos[5] and renames the view "DemodWfmMarkerTable".
            // The rename then triggers ActiveViewNameDependency, which sets the flag to true
            // again, matching the value it already holds.
            AddValue(new DependencyValue(Data, "MarkerTableViewDependency", true, markerTableState)
            {
                ChangedAction = () =>
                {
                    IMeasurementInfo info = Measurement.MeasurementInfo;
                    if (markerTableState.Value)
                    {
                        switch (activeViewName.Value)
                        {
                            case "RF Spectrum":
                                info.ActiveViewInfo = info.ViewInfos[4];
                                activeViewName.Value = "RfSpectrumMarkerTable";
                                break;
                            case "Demod Waveform":
                                info.ActiveViewInfo = info.ViewInfos[5];
                                activeViewName.Value = "DemodWfmMarkerTable";
                                break;
                            case "AF Spectrum":
                                info.ActiveViewInfo = info.ViewInfos[6];
                                activeViewName.Value = "AfSpectrumMarkerTable";
                                break;
                        }
                    }
                    else
                    {
                        switch (activeViewName.Value)
                        {
                            case "RfSpectrumMarkerTable":
                                info.ActiveViewInfo = info.ViewInfos[1];
                                activeViewName.Value = "RF Spectrum";
                                break;
                            case "DemodWfmMarkerTable":
                                info.ActiveViewInfo = info.ViewInfos[2];
                                activeViewName.Value = "Demod Waveform";
                                break;
                            case "AfSpectrumMarkerTable":
                                info.ActiveViewInfo = info.ViewInfos[3];
                                activeViewName.Value = "AF Spectrum";
                                break;
                        }
                    }
                }
            });
        }

        protected override void RegisterMarkerTableKey(MarkerSettingsPanelFactory markerSettingsFactory)
        {
            // Registers the same "MarkerTableState" boolean that the dependencies above read and
            // write.
            markerSettingsFactory.RegisterMarkerTableKey("MarkerTableState");
        }

        protected override Keysight.XFramework.Common.Units GetMarkerXUnit(int i)
        {
            // Only indexes 0 and 5 use frequency units. Every other index uses time units.
            if (i == 0 || i == 5)
            {
                return UnitTerminations.FrequencyUnits;
            }
            else
            {
                return UnitTerminations.TimeUnits;
            }
        }

        protected override Keysight.XFramework.Common.Units GetMarkerYUnit(int i)
        {
            // Index 0 is in amplitude units and index 5 follows the AF spectrum unit setting. All
            // other indexes are in percent, which pairs with the time X unit given above.
            switch (i)
            {
                case 0:
                    return UnitTerminations.AmplitudeUnits;

                case 5:
                    return GetAfSpectrumTraceUnit();

                default:
                    return UnitTerminations.PercentUnits;
            }
        }

        private Keysight.XFramework.Common.Units GetAfSpectrumTraceUnit()
        {
            // The value is read on every call, so the unit tracks the current setting. Percent and
            // any unlisted enum value both return percent units.
            IEnumParameter unit = Data.SafeGet<IEnumParameter>("AfSpectrumUnitAM");
            switch ((AfSpectrumUnitAM)unit.Value)
            {
                case AfSpectrumUnitAM.dBAm:
                    return UnitTerminations.DbAmUnits;
                case AfSpectrumUnitAM.dBcPerHz:
                    return UnitTerminations.DbcPerHzUnits;
                case AfSpectrumUnitAM.Percent:
                default:
                    return UnitTerminations.PercentUnits;
            }
        }

        #endregion Overrides
    }
}
