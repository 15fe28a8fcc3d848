/*
 * Extends measurement bar block E for RTSA with trigger, format criteria and detector values, and
 * leaves out phase-noise options. The detector annotation, the detector setting and its auto flag
 * follow one of two parameter pairs. They use the RTSA pair normally and the PVT pair when
 * RtsaCommon.IsPvtWindow reports a PVT window. GetDetector runs as the annotation's get function
 * and rebinds the shared setting and auto values, so the same controls edit the active pair.
 * OnSelectedResultSetChanged keeps the active window name in step with whether a PVT result is
 * selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements.Rtsa;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Rtsa;
using Agilent.SA.Vsa;
using Xsa.Presentation.Acp;

namespace Xsa.Presentation.SweptSA
{
    /// <summary>
    /// ViewModel for Block E for RTSA Measurements
    /// </summary>
    class RtsaMeasBarBlockEViewModel : MeasBarBlockEViewModel
    {
        /// <summary>
        /// The RTSA and PVT detector and auto parameter pairs; only one pair is bound to the shared
        /// setting values at any time.
        /// </summary>
        IEnumParameter _detector;
        IBooleanParameter _detectorAuto;
        IEnumParameter _pvtDetector;
        IBooleanParameter _pvtDetectorAuto;

        /// <summary>
        /// Written by OnSelectedResultSetChanged and listed as a dependency of the detector
        /// annotation.
        /// </summary>
        IStringParameter _activeWindow;
        /// <summary>
        /// Shared setting values whose underlying parameters GetDetector swaps between the two
        /// pairs.
        /// </summary>
        private EnumParamValue _detectorParamValue;
        private BooleanParamValue _detectorAutoParamValue;

        public RtsaMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
           : base(viewData, parent, viewLocator, serviceContext)
        {
            if (GetType() == typeof(RtsaMeasBarBlockEViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            base.Initialize();
            AddTrigger();
            AddFmtCriteria();
            AddRtsaDetectors();
        }

        protected override Type ViewType
        {
            get
            {
                return typeof(MeasBarBlockEView);
            }
        }

        protected override void AddPhaseNoiseOpt()
        {
            //does nothing for RTSA Swept
        }

        protected override void OnSelectedResultSetChanged(SelectionChangeInfo e)
        {
            base.OnSelectedResultSetChanged(e);
            IViewModel resultSome = base.NavigationService.SelectedResultSet;
            if (resultSome == null)
                return;
            // Splits the set's string form on '/' and drops empty pieces; for example, "A/B/Pvt"
            // gives three parts. The check below runs only when there are more than two parts and
            // the last one contains PVT in any case.
            string[] sets = resultSome.ToString().Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (sets.Length > 2 && sets[sets.Length - 1].ToUpper().Contains("PVT"))
            {
                PvtResultViewModel model = base.NavigationService.SelectedResult as PvtResultViewModel;
                if (model != null)
                {
                    // Writes only when the name must change, so a name that already contains PVT
                    // is left as it is.
                    if (!_activeWindow.Value.ToUpper().Contains("PVT"))
                        _activeWindow.Value = "PvtResultControl";
                }
                else
                {
                    // Inside a PVT set with a non-PVT result selected, a PVT window name is reset
                    // to the swept result control.
                    if (_activeWindow.Value.ToUpper().Contains("PVT"))
                        _activeWindow.Value = "SweptMeasResultControl";
                }
            }
        }

        void AddRtsaDetectors()
        {
            _detector = this.Data.SafeGet<IEnumParameter>(EnumGen.Parameter.RtsDetector);
            _detectorAuto = this.Data.SafeGet<IBooleanParameter>(EnumGen.Parameter.RtsDetectorAuto);
            _pvtDetector = this.Data.SafeGet<IEnumParameter>(EnumGen.Parameter.PvtDetector);
            _pvtDetectorAuto = this.Data.SafeGet<IBooleanParameter>(EnumGen.Parameter.PvtDetectorAuto);
            _activeWindow = this.Data.SafeGet<IStringParameter>(EnumGen.Parameter.ActiveWindowName); //indicates if we are in PVT mode or not
            //detector annotation
            base.AddValue(new ComputedValue<string>(this.Data, Keys.DetectorAnnotation, true,
                        this._detector, this._pvtDetector, this._activeWindow)
            {
                LabelFunc = GetDetLabel,
                GetFunction = GetDetector,
            });

            //detector checkbox and radio buttons
            var labels = new Dictionary<object, LabelProvider>
            {
                { Detector.Average,  new LabelProvider{ EnumToLabelFunc = EnumDisplayNames.Methods.DetectorAverage } },
                { Detector.Peak, new LabelProvider{ EnumToLabelFunc = EnumDisplayNames.Methods.DetectorPeak } },
                { Detector.Sample,  new LabelProvider{ EnumToLabelFunc = EnumDisplayNames.Methods.DetectorSample } },
                { Detector.NegPeak, new LabelProvider{ EnumToLabelFunc = EnumDisplayNames.Methods.DetectorNegPeakMeasBar } }
            };
            // _detector must be non-null here because its key is read; the value starts bound to
            // the RTSA detector until GetDetector rebinds it.
            _detectorParamValue = new EnumParamValue(_detector, labels, _detector.Key)
            {
                LabelFunc = SoftpanelResources.Methods.Detector
            };
            base.AddValue(_detectorParamValue);

            //detector auto
            _detectorAutoParamValue = new BooleanParamValue(_detectorAuto, BoolLabelType.Auto);
            // Starts bound to the RTSA auto flag; GetDetector may swap it to the PVT flag.
            base.AddValue(_detectorAutoParamValue);
        }

        /// <summary>
        /// Returns the plain detector label, or the hash-marked label when the active pair's auto
        /// flag is off. The PVT flag is cast from its Value, while the RTSA flag is read directly.
        /// Unlike GetDetector, it does no rebinding.
        /// </summary>
        protected string GetDetLabel()
        {
            string label = SoftpanelResources.Methods.AnnotBar_Detector();
            if (RtsaCommon.IsPvtWindow(this.Data))
            {
                if (!(bool)_pvtDetectorAuto.Value)
                {
                    label = SoftpanelResources.Methods.AnnotBar_DetectorHash();
                }
            }
            else
            {
                if (!_detectorAuto.Value)
                    label = SoftpanelResources.Methods.AnnotBar_DetectorHash();
            }
            return label;
        }
        /// <summary>
        /// Rebinds only when the keys differ, so repeated calls in the same window do no swapping.
        /// For example, after leaving a PVT window, the next call moves both values back to the
        /// RTSA pair before it returns the detector text.
        /// </summary>
        protected string GetDetector()
        {
            if (RtsaCommon.IsPvtWindow(this.Data))
            {
                if (_detectorParamValue.Parameter.Key != _pvtDetector.Key)
                {
                    _detectorParamValue.SafeSwapParam(_pvtDetector);
                }
                if (_detectorAutoParamValue.Parameter.Key != _pvtDetectorAuto.Key)
                {
                    _detectorAutoParamValue.SafeSwapParam(_pvtDetectorAuto);
                }
                return _detectorParamValue.ValueAsString;
            }
            else
            {
                if (_detectorParamValue.Parameter.Key != _detector.Key)
                {
                    _detectorParamValue.SafeSwapParam(_detector);
                }
                if (_detectorAutoParamValue.Parameter.Key != _detectorAuto.Key)
                {
                    _detectorAutoParamValue.SafeSwapParam(_detectorAuto);
                }
                return _detectorParamValue.ValueAsString;
            }
        }



    }
}
