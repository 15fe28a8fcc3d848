/*
 * Builds the FM stereo analog-demodulation screen. Initialization creates one shared view data
 * object and passes it to child result view models for the MPX, mono, stereo, left and right
 * signals, RDS decoding and a results summary. It then groups those children into seven named
 * result views. When the user selects a result, a window number is written into the CurrentWindow
 * parameter according to the selected result's type. The marker overrides register the trace
 * choices and pick X and Y units from a marker trace index.
 */
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.AnalogDemod
{
    /// <summary>
    /// View model for the FM stereo measurement; it builds every child and grouping view in
    /// AddViews, which Initialize runs once ViewData exists.
    /// </summary>
    public class FmStereoViewModel : ADemodMeasBaseViewModel
    {
        #region Constructor
        public FmStereoViewModel(IMeasurementEx meas, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(meas, parent, locator, serviceContext)
        {

            // When a derived type is constructed, this check fails and Initialize is skipped here,
            // so the setup does not run from the base constructor before the derived constructor
            // body has executed.
            if (GetType() == typeof(FmStereoViewModel))
            {
                Initialize();
            }

        }

        /// <summary>
        /// The order matters: base setup runs first, then ViewData is created, because AddViews
        /// hands ViewData to every child. The saved user view state is recalled last, once all
        /// result views are registered.
        /// </summary>
        protected void Initialize()
        {
            base.Initialize();
            // The second argument is passed as null; the measurement and service context come from
            // this view model.
            ViewData = new FMStereoMeasViewData(Measurement, null, ServiceContext);
            AddViews();
            AddHardkeyPanels();
            AddMeasBar();
            AddBlockDiagram();
            RecallUserViewState();
        }
        #endregion

        #region Views Creation
        protected override void AddViews()
        {
            // Maps the spectrum trace's parameter keys to a second set of names and is handed only
            // to the RF spectrum view model. The suffix 1 on the reference level and scale names
            // matches window number 1, which UpadteDataDictionaryParameters assigns to the RF
            // spectrum result.
            ValuesInfo spectrumSharedParsInfo = new ValuesInfo();
            spectrumSharedParsInfo.KeyMap.Add("ViewCenterFreq", "Center Frequency");
            spectrumSharedParsInfo.KeyMap.Add("ViewSpan", "Span");
            spectrumSharedParsInfo.KeyMap.Add("Rbw", "Resolution Band Width");
            spectrumSharedParsInfo.KeyMap.Add("RbwMode", "Resolution Bandwidth Auto");
            spectrumSharedParsInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel1");
            spectrumSharedParsInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv1");
            spectrumSharedParsInfo.KeyMap.Add("YRefPosition", "YReferencePosition1");

            //MPX
            _rfSpectrumTraceVm = new RfSpectrumTraceViewModel(ViewData, spectrumSharedParsInfo, this, ViewLocator.CreateChild("RfSpectrumTraceResult"), ServiceContext);
            // The three MPX trace children are kept in fields, while the children for the other
            // signals are locals used only inside this method.
            AddChild(_rfSpectrumTraceVm);

            _demodWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("MpxDemodWaveformTraceResult"), ServiceContext, SoftpanelResources.MPXWaveform, "MPX Waveform", SoftpanelResources.Methods.MPXWaveform, 2, 1);
            AddChild(_demodWfmTraceVm);
                        
            // One instance of this table is shared by all five AF spectrum view models (MPX, mono,
            // stereo, left and right). A change to it affects each of them, and its suffix 3
            // matches the window number set for AF spectrum results.
            ValuesInfo afSpectrumSharedParsInfo = new ValuesInfo();
            afSpectrumSharedParsInfo.KeyMap.Add("AFResBWAuto", "AFResBWAuto");
            afSpectrumSharedParsInfo.KeyMap.Add("ReferenceLevel", "ReferenceLevel3");
            afSpectrumSharedParsInfo.KeyMap.Add("ScalePerDivision", "YScalePerDiv3");
            afSpectrumSharedParsInfo.KeyMap.Add("YRefPosition", "YReferencePosition3");

            _afSpectrumTraceVm = new AfSpectrumTraceViewModel(ViewData, afSpectrumSharedParsInfo, this, ViewLocator.CreateChild("MpxAfSpectrumTraceResult"), ServiceContext, SoftpanelResources.MPXAfSpectrumOneLine,
               "MPX AF Spectrum", SoftpanelResources.Methods.MPXAfSpectrumOneLine, 3, 5);
            AddChild(_afSpectrumTraceVm);

            FMStereoMetricsMiniViewModel fmMetricsViewModel = new FMStereoMetricsMiniViewModel(ViewData, this, ViewLocator.CreateChild("MpxMetricsResult"), ServiceContext);
            AddChild(fmMetricsViewModel);

            //MONO
            DemodWaveformTraceViewModel monoWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("MonoDemodWaveformTraceResult"), ServiceContext, SoftpanelResources.MonoWaveform, "Mono Waveform", SoftpanelResources.Methods.MonoWaveform, 5, 6);
            AddChild(monoWfmTraceVm);

            AfSpectrumTraceViewModel monoAfSpectrumTraceVm = new AfSpectrumTraceViewModel(ViewData, afSpectrumSharedParsInfo, this, ViewLocator.CreateChild("MonoAfSpectrumTraceResult"), ServiceContext, SoftpanelResources.MonoAfSpectrumOneLine,
                "Mono AF Spectrum", SoftpanelResources.Methods.MonoAfSpectrumOneLine, 6, 10);
            AddChild(monoAfSpectrumTraceVm);

            // The integer 1 here, and 2, 3 and 4 for the stereo, left and right metrics below, is
            // the only value that varies across these FMStereoMetricsViewModel constructions apart
            // from resources and locator.
            FMStereoMetricsViewModel monoMetricsViewModel = new FMStereoMetricsViewModel(ViewData, this, ViewLocator.CreateChild("MonoMetricsResult"), ServiceContext, 1, SoftpanelResources.MonoMetrics,
                SoftpanelResources.Methods.MonoMetrics, 7);
            AddChild(monoMetricsViewModel);


            //Stereo
            DemodWaveformTraceViewModel stereoWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("StereoDemodWaveformTraceResult"), ServiceContext, SoftpanelResources.StereoWaveform, "Stereo Waveform", SoftpanelResources.Methods.StereoWaveform, 8, 11);
            AddChild(stereoWfmTraceVm);

            AfSpectrumTraceViewModel stereoAfSpectrumTraceVm = new AfSpectrumTraceViewModel(ViewData, afSpectrumSharedParsInfo, this, ViewLocator.CreateChild("StereoAfSpectrumTraceResult"), ServiceContext, SoftpanelResources.StereoAfSpectrumOneLine,
                "Stereo AF Spectrum", SoftpanelResources.Methods.StereoAfSpectrumOneLine, 9, 15);
            AddChild(stereoAfSpectrumTraceVm);

            FMStereoMetricsViewModel stereoMetricsViewModel = new FMStereoMetricsViewModel(ViewData, this, ViewLocator.CreateChild("StereoMetricsResult"), ServiceContext, 2, SoftpanelResources.StereoMetrics,
                SoftpanelResources.Methods.StereoMetrics, 10);
            AddChild(stereoMetricsViewModel);


            //LEFT
            DemodWaveformTraceViewModel leftWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("LeftDemodWaveformTraceResult"), ServiceContext, SoftpanelResources.LeftWaveform, "Left Waveform", SoftpanelResources.Methods.LeftWaveform, 11, 16);
            AddChild(leftWfmTraceVm);

            AfSpectrumTraceViewModel leftAfSpectrumTraceVm = new AfSpectrumTraceViewModel(ViewData, afSpectrumSharedParsInfo, this, ViewLocator.CreateChild("LeftAfSpectrumTraceResult"), ServiceContext, SoftpanelResources.LeftAfSpectrumOneLine,
                "Left AF Spectrum", SoftpanelResources.Methods.LeftAfSpectrumOneLine, 12, 20);
            AddChild(leftAfSpectrumTraceVm);

            FMStereoMetricsViewModel leftMetricsViewModel = new FMStereoMetricsViewModel(ViewData, this, ViewLocator.CreateChild("LeftMetricsResult"), ServiceContext, 3, SoftpanelResources.LeftMetrics, SoftpanelResources.Methods.LeftMetrics, 13);
            AddChild(leftMetricsViewModel);


            //RIGHT
            DemodWaveformTraceViewModel rightWfmTraceVm = new DemodWaveformTraceViewModel(ViewData, this, ViewLocator.CreateChild("RightDemodWaveformTraceResult"), ServiceContext, SoftpanelResources.RightWaveform, "Right Waveform", SoftpanelResources.Methods.RightWaveform, 14, 21);
            AddChild(rightWfmTraceVm);

            AfSpectrumTraceViewModel rightAfSpectrumTraceVm = new AfSpectrumTraceViewModel(ViewData, afSpectrumSharedParsInfo, this, ViewLocator.CreateChild("RightAfSpectrumTraceResult"), ServiceContext, SoftpanelResources.RightAfSpectrumOneLine,
                "Right AF Spectrum", SoftpanelResources.Methods.RightAfSpectrumOneLine, 15, 25);
            AddChild(rightAfSpectrumTraceVm);

            FMStereoMetricsViewModel rightMetricsViewModel = new FMStereoMetricsViewModel(ViewData, this, ViewLocator.CreateChild("RightMetricsResult"), ServiceContext, 4, SoftpanelResources.RightMetrics,
                SoftpanelResources.Methods.RightMetrics, 16);
            AddChild(rightMetricsViewModel);


            //RDS
            FMStereoDecodingResultViewModel fmStereoDecodingResult = new FMStereoDecodingResultViewModel(ViewData, this, ViewLocator.CreateChild("FmStereoDecoding"), ServiceContext);
            AddChild(fmStereoDecodingResult);

            //Results
            FMStereoResultsSummaryViewModel fmStereoResultsSummaryVm = new FMStereoResultsSummaryViewModel(ViewData, this, ViewLocator.CreateChild("ResultSummary"), ServiceContext);
            AddChild(fmStereoResultsSummaryVm);

            // The quad layout groups the four MPX children. Each later layout groups the three
            // children of one signal, and the last two each hold a single child.
            var quadRsult = new QuadResultViewModel(ViewData, this, ViewLocator.CreateChild("MPX"), ServiceContext);
            quadRsult.SetName("Quad");
            quadRsult.SetResults(new List<ResultViewModelEx>()
                {
                    _rfSpectrumTraceVm,
                    _demodWfmTraceVm,
                    _afSpectrumTraceVm,
                    fmMetricsViewModel
                });
            // Each AddResultView registers one layout, so seven result views exist once AddViews
            // finishes.
            AddResultView(quadRsult);

            var monoResult = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Mono"), ServiceContext);
            monoResult.SetName("Mono (L+R)");
            monoResult.SetResults(new List<ResultViewModelEx>()
                {
                    monoWfmTraceVm,
                    monoAfSpectrumTraceVm,
                    monoMetricsViewModel
                });
            AddResultView(monoResult);

            var stereoResult = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Stereo"), ServiceContext);
            stereoResult.SetName("Stereo (L-R)");
            stereoResult.SetResults(new List<ResultViewModelEx>()
               {
                   stereoWfmTraceVm,
                   stereoAfSpectrumTraceVm,
                   stereoMetricsViewModel
               });
            AddResultView(stereoResult);

            var leftResult = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Left"), ServiceContext);
            leftResult.SetName("Left");
            leftResult.SetResults(new List<ResultViewModelEx>()
                {
                    leftWfmTraceVm,
                    leftAfSpectrumTraceVm,
                    leftMetricsViewModel
                });
            AddResultView(leftResult);

            var rightResult = new DualVertHorzResultViewModel(ViewData, this, ViewLocator.CreateChild("Right"), ServiceContext);
            rightResult.SetName("Right");
            rightResult.SetResults(new List<ResultViewModelEx>()
                {
                    rightWfmTraceVm,
                    rightAfSpectrumTraceVm,
                    rightMetricsViewModel
                });
            AddResultView(rightResult);

            var rdsResult = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("RDS"), ServiceContext);
            rdsResult.SetName("RDS/RBDS");
            rdsResult.SetResults(new List<ResultViewModelEx>()
                {
                    fmStereoDecodingResult,                 
                });
            AddResultView(rdsResult);

            var mmin = new SingleResultMetricsViewModel(ViewData, this, ViewLocator.CreateChild("NumericResults"), ServiceContext);
            mmin.SetName("Results Summary");
            mmin.SetResults(new List<ResultViewModelEx>()
               {
                   fmStereoResultsSummaryVm,
               });
            AddResultView(mmin);

            // Pairs each ADemodViews_Stereo value with the same display name passed to SetName
            // above. Dictionary.Add throws if a key is added twice, so each enum value may appear
            // only once.
            var list = new Dictionary<object, string>();
            list.Add(ADemodViews_Stereo.Quad, "Quad");
            list.Add(ADemodViews_Stereo.Mono, "Mono (L+R)");
            list.Add(ADemodViews_Stereo.Stereo, "Stereo (L-R)");
            list.Add(ADemodViews_Stereo.Left, "Left");
            list.Add(ADemodViews_Stereo.Right, "Right");
            list.Add(ADemodViews_Stereo.RDS, "RDS/RBDS");
            list.Add(ADemodViews_Stereo.NumericResults, "Results Summary");
        }

        
        #endregion

        #region Event Handlers
        /// <summary>
        /// Reads only the navigation service's current selection, not the argument. With no
        /// selection nothing changes. Otherwise the type of the selected view model decides the
        /// value. For example, selecting the Left AF spectrum sets 3, the same as the MPX AF
        /// spectrum, because every AF spectrum child shares one type.
        /// </summary>
        protected override void UpadteDataDictionaryParameters(SelectionChangeInfo e)
        {
            var currentVm = NavigationService.SelectedResult;
            if (currentVm != null)
            {
                var dataSource = Data.SafeGet<IIntParameter>("CurrentWindow");
                // The branches test RF spectrum, waveform, AF spectrum and then metrics. The first
                // type that matches wins, and a selection of any other type writes nothing.
                if (currentVm is RfSpectrumTraceViewModel)
                {
                    dataSource.Value = 1;
                }
                else if (currentVm is DemodWaveformTraceViewModel)
                {
                    // All five demodulated waveform children, MPX included, are
                    // DemodWaveformTraceViewModel instances, so any of them maps to window 2.
                    dataSource.Value = 2;
                }
                else if (currentVm is AfSpectrumTraceViewModel)
                {
                    dataSource.Value = 3;
                }
                else if (currentVm is FMStereoMetricsMiniViewModel || currentVm is FMStereoMetricsViewModel)
                {
                    // Both the MPX mini metrics view and the four per-signal metrics views map to
                    // window 4.
                    dataSource.Value = 4;
                }
            }
        }
        #endregion

        #region Marker Common Code Methods
        /// <summary>
        /// Builds the list of marker trace choices in the order added, 26 entries in all. It
        /// registers the list under the MarkerTraceNum key so the marker properties panel can offer
        /// them.
        /// </summary>
        protected override void RegisterMarkerTraceKeys(MarkerPropertiesPanelFactory markerPropertiesFactory)
        {
            var values = new List<object>();

            values.Add(MarkerTrace_Stereo.MPX);
            values.Add(MarkerTrace_Stereo.MPX_AF);
            values.Add(MarkerTrace_Stereo.Mono);
            values.Add(MarkerTrace_Stereo.Mono_AF);
            values.Add(MarkerTrace_Stereo.MonoLRPlus);
            values.Add(MarkerTrace_Stereo.Stereo);
            values.Add(MarkerTrace_Stereo.Stereo_AF);
            values.Add(MarkerTrace_Stereo.StereoLLMinusR);
            values.Add(MarkerTrace_Stereo.StereoLRMinus);
            values.Add(MarkerTrace_Stereo.StereoRLeft);
            values.Add(MarkerTrace_Stereo.Stereo_AF_L);
            values.Add(MarkerTrace_Stereo.StereoRLeftDeviation);
            values.Add(MarkerTrace_Stereo.StereoRRight);
            values.Add(MarkerTrace_Stereo.Stereo_AF_R);
            values.Add(MarkerTrace_Stereo.StereoRRightDeviation);
            values.Add(MarkerTrace_Stereo.Left);
            values.Add(MarkerTrace_Stereo.LeftChannel);
            values.Add(MarkerTrace_Stereo.Right);
            values.Add(MarkerTrace_Stereo.RightChannel);
            values.Add(MarkerTrace_Stereo.RDS);
            values.Add(MarkerTrace_Stereo.RDSError);
            values.Add(MarkerTrace_Stereo.AudioMPX1);
            values.Add(MarkerTrace_Stereo.AudioMPX1_AF);
            values.Add(MarkerTrace_Stereo.CarrierRF);
            values.Add(MarkerTrace_Stereo.CarrierRF_AF);
            values.Add(MarkerTrace_Stereo.CarrierO);
            // The list is passed as built, so adding, removing or reordering entries above changes
            // what the panel registers for this key.
            markerPropertiesFactory.RegisterMarkerTraceKey("MarkerTraceNum", values);
        }

        /// <summary>
        /// Indices that are multiples of five from 0 to 25 get frequency units, and every other
        /// index gets time units. For example, i = 10 returns frequency units and i = 11 returns
        /// time units, as does any value above 25 or below 0.
        /// </summary>
        protected override Units GetMarkerXUnit(int i)
        {
            switch (i)
            {
                case 0:
                case 5:
                case 10:
                case 15:
                case 20:
                case 25:
                    return UnitTerminations.FrequencyUnits;
                default:
                    return UnitTerminations.TimeUnits;
            }
        }

        /// <summary>
        /// Only index 0 gets amplitude units. The listed cases 5 through 20 and the default branch
        /// all return frequency units, so i = 7 and i = 25 both end up with frequency units.
        /// </summary>
        protected override Units GetMarkerYUnit(int i)
        {
            switch (i)
            {
                case 0:
                    return UnitTerminations.AmplitudeUnits;
                case 5:
                case 10:
                case 15:
                case 20:
                    return UnitTerminations.FrequencyUnits;
                default:
                    return UnitTerminations.FrequencyUnits;
            }
        }
        #endregion

    }
}
