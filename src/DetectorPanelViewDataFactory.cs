/*
 * Builds the detector controls for a trace panel. With one trace it adds scalar Detector and
 * Detector Auto values to the first ViewData. With any other trace count it walks ViewDataList and
 * adds array-backed values bound to each trace's index, plus preset action keys and their labels.
 * Which controls appear depends only on which keys ValuesInfo.KeyMap holds. Protected virtual
 * methods let a subclass replace how individual values are built.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Similar to the ViewDataFactory, but this one will create one ViewData object per trace.  Thus, there may be
    /// more than one ViewData associated with this ViewDataFactory, and possibly none.
    /// </summary>
    public class DetectorPanelViewDataFactory : TraceDetectorViewDataFactoryBase
    {
        /// <summary>
        /// Set only on the multi-trace path and left null with one trace, where it is never read.
        /// </summary>
        private readonly IEnumerable<KeyValuePair<object, LabelProvider>> _detctorEnumLabels;

        public DetectorPanelViewDataFactory(IMeasurementEx meas, ValuesInfo info, ServiceContext serviceContext,
            int numOfTraces,
            IEnumerable<KeyValuePair<object, LabelProvider>> detctorEnumLabels = null)
            : base(meas, info, serviceContext, numOfTraces)
        {
            // Exactly one trace uses scalar parameters on ViewDataList[0]. Any other count,
            // including zero, takes the array path, whose loop adds nothing when ViewDataList is
            // empty.
            if (numOfTraces == 1)
            {
                AddParamValues(info);
            }
            else
            {
                // Must be stored before AddParamArrayValues runs, because that method reads this
                // field rather than taking the labels as an argument.
                _detctorEnumLabels = detctorEnumLabels;
                AddParamArrayValues();
            }
        }

        #region  Add ParamArray instance to the ViewData
        private void AddParamArrayValues()
        {
            // The KeyMap checks do not depend on i, so every trace gets the same set of controls,
            // each bound to its own index. For example, with three ViewData entries and
            // "DetectorArray" mapped, three detector values are added, at indexes 0, 1 and 2.
            for (var i = 0; i < ViewDataList.Count; i++)
            {
                if (ValuesInfo.KeyMap.ContainsKey("DetectorArray"))
                {
                    AddDetectorArrayParamValue(i, _detctorEnumLabels);
                }
                if (ValuesInfo.KeyMap.ContainsKey("DetectorAutoArray"))
                {
                    AddDetectorAutoArrayParamValue(i);
                }
                // Add averageTypePIT
                if (ValuesInfo.KeyMap.ContainsKey("DetectorAveragePreset"))
                {
                    // The action key is added just before its companion label, so the two are
                    // adjacent in the trace's values.
                    RegisterActionKey(i, "DetectorAveragePreset", SoftpanelResources.Methods.DetectorAveragePreset);
                    // Pos/Neg Peak vs. Average
                    ViewDataList[i].AddValue(new LocalLabel("PeakAveragePit") { LabelFunc = SoftpanelResources.Methods.PeakAverageNegPk });
                }
                if (ValuesInfo.KeyMap.ContainsKey("DetectorSamplePreset"))
                {
                    RegisterActionKey(i, "DetectorSamplePreset", SoftpanelResources.Methods.DetectorSamplePreset);
                    // Pos/Neg Peak vs. Samp
                    ViewDataList[i].AddValue(new LocalLabel("PeakSamplePit") { LabelFunc = SoftpanelResources.Methods.PeakSampleNegPk });
                }
                if (ValuesInfo.KeyMap.ContainsKey("DetectorAutoAllTraces"))
                {
                    RegisterActionKey(i, "DetectorAutoAllTraces", SoftpanelResources.Methods.DetectorAutoAllTraces);
                }

            }
        }

        /// <summary>
        /// Label sources are tried in order: a factory delegate in MiscItems, then the labels from
        /// the constructor, then the default labels; the last two bind the mapped "DetectorArray"
        /// parameter.
        /// </summary>
        private void AddDetectorArrayParamValue(int traceNumber, IEnumerable<KeyValuePair<object, LabelProvider>> detctorEnumLabels)
        {

            var viewData = ViewDataList[traceNumber];
            var detectorParam = viewData.GetParameter<IParameterArray>("DetectorArray");
            // Use a detector view value func in Misc items if available
            if (ValuesInfo.MiscItems.ContainsKey("DetectorViewValueFunc"))
            {
                // The stored item is cast to Func<int, EnumParamValue>, so anything else stored
                // under this key throws InvalidCastException here. The delegate receives the trace
                // index and builds the whole value itself.
                viewData.AddValue(((System.Func<int, EnumParamValue>)ValuesInfo.MiscItems["DetectorViewValueFunc"])(traceNumber));
            }
            else if (detctorEnumLabels != null)
            {
                viewData.AddValue(TraceDetectorUtils.GetDetector(detectorParam, traceNumber, detctorEnumLabels, "DetectorArray", null));
            }
            else
            {
                // Create an array EnumParamValue at index traceNumber.
                viewData.AddValue(TraceDetectorUtils.GetDetector(detectorParam, traceNumber, viewData.Data));
            }
        }

        protected virtual void AddDetectorAutoArrayParamValue(int traceNumber)
        {
            var viewData = ViewDataList[traceNumber];
            var detectorAutoParam = viewData.GetParameter<IBooleanParameterArray>("DetectorAutoArray");

            // Bound to element traceNumber of the boolean array. It is built with On/Off labels,
            // but InitLabelType makes it start as a checkbox.
            BooleanParamValue autoParamValue = new BooleanParamValue(detectorAutoParam, traceNumber, "DetectorAutoArray", BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.Checkbox,
                LabelFunc = SoftpanelResources.Methods.DetectorSelect
            };

            viewData.AddValue(autoParamValue);
        }
        #endregion

        #region Add Param instance to the ViewData
        /// <summary>
        /// The scalar keys ("Detector", "Detector Auto") differ from the array keys, so a
        /// ValuesInfo set up for one path adds nothing on the other.
        /// </summary>
        private void AddParamValues(ValuesInfo info)
        {
            if (ValuesInfo.KeyMap.ContainsKey("Detector"))
            {
                AddDetectorParamValue(info);
            }
            if (ValuesInfo.KeyMap.ContainsKey("Detector Auto"))
            {
                AddDetectorAutoParamValue();
            }
        }

        protected virtual void AddDetectorAutoParamValue()
        {
            var detectorAutoParam = ViewDataList[0].GetParameter<IBooleanParameter>("Detector Auto");
            var detectorAutoValue = CreateDetectorAutoParamValue(detectorAutoParam);
            ViewDataList[0].AddValue(detectorAutoValue);
        }

        /// <summary>
        /// Override point for the single-trace auto value. AddDetectorAutoParamValue only places
        /// whatever this returns into ViewDataList[0].
        /// </summary>
        protected virtual BooleanParamValue CreateDetectorAutoParamValue(IBooleanParameter detectorAutoParam)
        {
            BooleanParamValue paramValue = new BooleanParamValue(detectorAutoParam, "Detector Auto", BoolLabelType.OnOff)
            {
                InitLabelType = BoolLabelType.Checkbox,
                LabelFunc = SoftpanelResources.Methods.DetectorSelect
            };
            return paramValue;
        }

        protected virtual void AddDetectorParamValue(ValuesInfo info)
        {
            var detectorParam = ViewDataList[0].GetParameter<IEnumParameter>("Detector");
            var detectorParamValue = CreateDetectorParamValue(info, detectorParam);
            ViewDataList[0].AddValue(detectorParamValue);
        }

        /// <summary>
        /// Builds the enum value from the scalar parameter and info through TraceDetectorUtils. A
        /// subclass can override this to supply a different value.
        /// </summary>
        protected virtual EnumParamValue CreateDetectorParamValue(ValuesInfo info, IEnumParameter detectorParam)
        {
            var detectorParamValue = TraceDetectorUtils.GetDetector(detectorParam, "Detector", info);
            return detectorParamValue;
        }

        #endregion

        /// <summary>
        /// Looks up the ImmediateAction by name in the given trace's ViewData and wraps it in an
        /// ActionValue with the given label, so each trace gets its own action value.
        /// </summary>
        private void RegisterActionKey(int traceNumber, string name, System.Func<string> label)
        {
            ImmediateAction actKey = ViewDataList[traceNumber].GetParameter<ImmediateAction>(name);
            ActionValue act = new ActionValue(name) { ImmediateAction = actKey, LabelFunc = label, };
            ViewDataList[traceNumber].AddValue(act);
        }

    }
}
