/*
 * Drives the time-domain graph of an EMI measurement: it names the result, builds the context menu
 * and creates result traces followed by limit traces. InitializeContextMenu registers Y-axis and
 * marker-mode items, then lets derived classes supply peak-search and trace items through virtual
 * hooks, and finishes with CreateItems. InitializeTraces links each result trace to a limit trace
 * stored after index SA_TRACE_NO. GetLimitLineArray turns one level into a two-point flat line
 * held in a reused array.
 */
using System;
using System.Collections.Generic;
using CC = System.Convert;

using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using Keysight.SA.Data;
using Agilent.SA.Measurements;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System.Windows.Markup;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;
using Agilent.SA.Vsa;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Emi
{
    public class EmiTimeDomainResultViewModel : GeneralTraceResultViewModel
    {
        protected Dictionary<Func<string>, Action> _markerPeakSearchContextMenuItems = new Dictionary<Func<string>, Action>();

        protected IIntParameter _selectedMarkerParameter = null;
        protected IParameterArray _markerModeParameterArray = null;

        protected const int SA_TRACE_NO = 6;
        /// <summary>
        /// Number of result traces that are linked to an upper limit trace in InitializeTraces.
        /// </summary>
        private int _noOfTraces = 3;
        private int _noOfLimitTraces = 3;

        /// <summary>
        /// A single two-element buffer allocated in Initialize and rewritten by each
        /// GetLimitLineArray call.
        /// </summary>
        private float[] _limitArray;

        #region init
        public EmiTimeDomainResultViewModel(IViewDataEx viewData, ValuesInfo info,
            IViewModel parent, Keysight.XFramework.Common.Locator locator,
            Keysight.XFramework.Common.ServiceContext serviceContext)
            : base(viewData, info, parent, locator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this class; a derived class has
            // to call Initialize itself.
            if (GetType() == typeof(EmiTimeDomainResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {
            Initialize(ValuesInfo);

            this.ResultName = SoftpanelResources.Graph;
            this.ResultNumber = 1;
            this.WindowTitle.LabelFunc = () => base.GetWindowTitle(SoftpanelResources.Graph);

            this.Name.GetFunction = SoftpanelResources.Methods.Graph;
            InitializeContextMenu();

            InitializeTraces();

            // GetLimitLineArray writes into this array, so it cannot be called before Initialize
            // has run.
            _limitArray = new float[2];
        }

        protected SAListValue<float> GetLimitLineArray(float limitValue)
        {
            // Both points get the same level, giving a horizontal line; a level of -40 gives the
            // points -40 and -40.
            for (int i = 0; i < 2; i++)
            {
                _limitArray[i] = limitValue;
            }

            return new SAListValue<float>(_limitArray);
        }

        private void InitializeContextMenu()
        {
            ContextMenuViewModel.RegisterYAxisPropertiesItem();

            AddMarkerModeContextMenu();

            AddMarkerPeakSearchContextMenuItems();
            // The items hook has to fill the dictionary before this call reads it, and CreateItems
            // runs only after every registration.
            AddMarkerPeakSearchContextMenu(_markerPeakSearchContextMenuItems);

            AddTraceContextMenu();

            ContextMenuViewModel.CreateItems();
        }

        private void AddMarkerPeakSearchContextMenu(Dictionary<Func<string>, Action> items)
        {
            foreach (var labelFunc in items.Keys)
            {
                if (items.TryGetValue(labelFunc, out Action action))
                {
                    ContextMenuViewModel.RegisterMarkerPeakSearchItem(labelFunc, action);
                }
            }
        }

        /// <summary>
        /// Six trace slots plus three limit traces gives nine traces, indices 0–8.
        /// </summary>
        private int TotalNoOfTraces() => SA_TRACE_NO + _noOfLimitTraces;

        #endregion

        protected virtual void AddTraceContextMenu()
        {


        }

        /// <summary>
        /// The base version adds nothing, so without an override no peak-search items are
        /// registered.
        /// </summary>
        protected virtual void AddMarkerPeakSearchContextMenuItems()
        {

        }

        protected virtual void AddMarkerModeContextMenu()
        {
            _markerModeParameterArray = this.Data.SafeGet<IParameterArray>(MarkerAdapter.Keys.Mode);
            _selectedMarkerParameter = this.Data.SafeGet<IIntParameter>(MarkerAdapter.Keys.SelectedMarker);

            EnumParamValue markerModeParamValue = new EnumParamValue(_markerModeParameterArray, 0, typeof(MarkerType))
            {
                Modifier = new ValueModifier<ParamValue>((paramValue) =>
                {
                    paramValue.ActiveIndex = _selectedMarkerParameter.Value - 1;
                }, this._selectedMarkerParameter)
            };

            this.AddValue(markerModeParamValue);

            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Normal), markerModeParamValue, MarkerType.Normal);
            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.Delta), markerModeParamValue, MarkerType.Delta);

            ContextMenuViewModel.RegisterMarkerModeItem(() => EnumUtils.GetGuiName(MarkerType.DeltaPair), markerModeParamValue, MarkerType.DeltaPair);
        }

        protected virtual void InitializeTraces()
        {
            for (int i = 0; i < TotalNoOfTraces(); i++)
            {
                // All nine traces are created before the loop below indexes the first three.
                Traces.Add(new DisplayTrace(i));
            }

            for (int i = 0; i < _noOfTraces; i++)
            {
                // Result trace i uses the limit trace at SA_TRACE_NO + i, so traces 0, 1 and 2
                // point to traces 6, 7 and 8.
                Traces[i].LimitTraceNumberUpper = SA_TRACE_NO + i;
            }
        }
    }
}
