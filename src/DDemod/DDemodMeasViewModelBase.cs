/*
 * Manages which DDemod results occupy the windows of the selected result set and keeps the
 * per-window trace settings in step with them. Each DDemod result carries a ResultIndex equal to
 * data type times 100 plus format. That index is decoded into the _winTraceTypes table, and on
 * activation or user-view reset it is also written into the measurement's WindowResultSelection
 * and WindowResultFormat parameter arrays. A single-selection layout change first swaps a blank
 * placeholder for a new DDemod blank result, then refreshes the table. DoResultSelectedAction
 * looks up a prepared result in _graphResults by the same encoded index and puts it in place of
 * the selected result.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.DDemod;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation.DDemod
{
    #region DDemodMeasViewModelBase
    public class DDemodMeasViewModelBase : MeasurementViewModelBaseEx
    {
        #region Fields
        /// <summary>
        /// Keyed by the one-based window ordinal from GetOrdinalFromContent, and only windows
        /// already present as keys are updated. It must be assigned before Activated, ResetUserView
        /// or a single-selection layout change reach the methods that read it.
        /// </summary>
        public Dictionary<int, WindowTraceType> _winTraceTypes;
        /// <summary>
        /// Incremented before each blank result is created, which gives each one a distinct locator
        /// child name and result name, such as "DDemodBlankResult3" and "BlankResult3".
        /// </summary>
        private int _blankResultCounter = 0;
        /// <summary>
        /// Keyed by encoded result index: data type 5 with format 2 is 502. DoResultSelectedAction
        /// can only switch to results present here.
        /// </summary>
        public Dictionary<int, IViewModel> _graphResults = new Dictionary<int, IViewModel>();
        #endregion

        #region Ctor
        public DDemodMeasViewModelBase(IMeasurementEx measurement, IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(measurement, parent, locator, serviceContext)
        {
            // Initialize runs here only when the object is exactly this type. For a derived type
            // this constructor skips it, so the derived class must call it.
            if (this.GetType() == typeof(DDemodMeasViewModelBase))
            {
                Initialize();
            }
        }
        #endregion

        #region Init
        protected void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Activate
        protected override void Activated(object view)
        {
            base.Activated(view);
            var currentResultSet = (ResultSetViewModelEx)GetService<INavigationService>().SelectedResultSet;

            // Must reset result bind dictionary on every rebuild.
            // Otherwise it won't update the Y scale value while changing measurement bar setting 
            // from normal -> diag on measEvm token views.

            ResetViewParameters(currentResultSet);
        }
        #endregion

        #region CreateResultSelectionComboBoxConfig
        public override DelegateResultSelectionComboBoxConfig CreateResultSelectionComboBoxConfig()
        {
            return new DelegateResultSelectionComboBoxConfig
            {
                CallbackOnResultSelected = (resultName) =>
                {
                    // No action if the user presses on the combobox.
                },
                GetResultNamesFunc = () => new[] { SoftpanelResources.NoData },
                GetCurrentResultNameFunc = () => SoftpanelResources.NoData,
                GetResultNamesToBeDisabledFunc = () => Enumerable.Empty<string>(),
                GetCascadingListNodeRootFunc = () => null //There is no cascading list node
            };
        }
        #endregion

        #region OnLayoutChanged
        //mv00011010 Blank result viewmodel
        protected override void OnLayoutChanged(object sender, LayoutEventArgs e)
        {
            // Only single-selection changes trigger the blank swap and the table refresh, and both
            // run before the base handling.
            if (e.LayoutChange == LayoutChange.SingleSelection)
            {
                AssignWindowContent();
                UpdateWindowTraceTypes();
            }
            base.OnLayoutChanged(sender, e);
        }
        #endregion

        #region ResetUserView
        //mv00012642, restore y-scale after BBTest
        protected override void ResetUserView(ResultSetViewModelEx rsvm)
        {
            base.ResetUserView(rsvm);
            
            ResetViewParameters(rsvm);
        }
        #endregion

        #region ResetViewParameters
        protected void ResetViewParameters(ResultSetViewModelEx rsvm)
        {
            var WinTraceResults = Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultSelection");
            var WinTraceFormats = Measurement.DataDictionary.SafeGet<IEnumParameterArray>("WindowResultFormat");

            foreach (ResultViewModel rvm in rsvm.Results)
            {
                if (rvm is IDDemodResultViewModel irvm)
                {
                    int windowIndex = rsvm.GetOrdinalFromContent(rvm);
                    // Decoding example: ResultIndex 1203 gives data type 12 and format 3.
                    TraceDataType result = (TraceDataType)(irvm.ResultIndex / 100);
                    TraceFormatType format = (TraceFormatType)(irvm.ResultIndex % 100);

                    if (_winTraceTypes.ContainsKey(windowIndex))
                    {
                        _winTraceTypes[windowIndex].TraceDataType = result;
                        _winTraceTypes[windowIndex].TraceFormatType = format;
                        // The parameter arrays are zero-based, so window ordinal 1 writes element
                        // 0.
                        WinTraceResults[windowIndex-1].Value = result;
                        WinTraceFormats[windowIndex-1].Value = format;
                    }
                }
            }
        }
        #endregion

        #region AssignWindowContent
        //mv00011010 Blank result viewmodel
        private void AssignWindowContent()
        {
            var rsvm = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
            if (rsvm == null)
            {
                return;
            }
            ResultViewModel blankResVm = null;

            // If several blank results exist, the loop keeps the last one, and only that one is
            // replaced.
            foreach (ResultViewModel rvm in rsvm.Results)
            {
                if (rvm is BlankResultViewModel)
                {
                    blankResVm = rvm;
                }
            }

            if (blankResVm == null)
            {
                return;
            }
            int countResults = 0;
            foreach (ResultViewModel rvm in rsvm.Results)
            {
                
                if (rvm is IDDemodResultViewModel irvm)
                {
                    countResults++;
                }
            }
            // With six or more DDemod results already in the set, no blank result is created and
            // the counter stays unchanged.
            if (countResults >= 6)
            {
                return;
            }
            _blankResultCounter++;
            ValuesInfo info = new ValuesInfo();
            // The replacement is created with an invalid data type and the blank format. It is
            // marked not navigable, added as a child and then swapped into the blank's window.
            DDemodBlankResultViewModel blankRes = new DDemodBlankResultViewModel(ViewData,
                info,
                this,
                ViewLocator.CreateChild("DDemodBlankResult" + _blankResultCounter.ToString()),
                ServiceContext,
                TraceDataType.Invalid,
                TraceFormatType.TFormatBlank,
                true);
            blankRes.ResultName = "BlankResult" + _blankResultCounter.ToString();
            blankRes.Navigable.Value = false;
            AddChild(blankRes, true);
            rsvm.ChangeResult(blankResVm, blankRes);
        }
        #endregion

        #region UpdateWindowTraceTypes
        /// <summary>
        /// Uses the same decoding as ResetViewParameters but only updates _winTraceTypes, leaving
        /// the measurement's parameter arrays untouched.
        /// </summary>
        private void UpdateWindowTraceTypes()
        {
            var rsvm = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
            if (rsvm == null)
            {
                return;
            }
            foreach (ResultViewModel rvm in rsvm.Results)
            {
                if (rvm is IDDemodResultViewModel irvm)
                {
                    int windowIndex = rsvm.GetOrdinalFromContent(rvm);
                    TraceDataType result = (TraceDataType)(irvm.ResultIndex / 100);
                    TraceFormatType format = (TraceFormatType)(irvm.ResultIndex % 100);
                    if (_winTraceTypes.ContainsKey(windowIndex))
                    {
                        _winTraceTypes[windowIndex].TraceDataType = result;
                        _winTraceTypes[windowIndex].TraceFormatType = format;
                    }
                }
            }
        }
        #endregion

        #region DoResultSelectedAction
        /// <summary>
        /// Returns true only when a result was actually placed in the selected window. It returns
        /// false when automatic format selection finds no unused format, when the encoded index has
        /// no prepared result, or when that result is already shown.
        /// </summary>
        public bool DoResultSelectedAction(TraceDataType result, TraceFormatType format, bool formatAuto)
        {
            bool ret = false;
            var rsvm = (ResultSetViewModel)GetService<INavigationService>().SelectedResultSet;
            ResultViewModel selectedRvm;
            if (formatAuto)
            {
                var windowDataTypes = new Dictionary<int, TraceDataType>();
                var windowFormatTypes = new Dictionary<int, TraceFormatType>();
                // Here windows are numbered 1, 2, 3 by counting DDemod results in order, not by
                // GetOrdinalFromContent.
                int windowIndex = 0;
                foreach (ResultViewModel rvm in rsvm.Results)
                {
                    if (rvm is IDDemodResultViewModel irvm)
                    {
                        TraceDataType rvmTraceDataType = (TraceDataType)Convert.ToInt32(irvm.ResultIndex / 100);
                        TraceFormatType rvmTraceFormatType = (TraceFormatType)Convert.ToInt32(irvm.ResultIndex % 100);
                        windowIndex++;
                        windowDataTypes.Add(windowIndex, rvmTraceDataType);
                        windowFormatTypes.Add(windowIndex, rvmTraceFormatType);
                    }
                }

                var availFormats = DDemodResultUtils.GetAvailableFormats(result);

                // Removes each format already displayed for the requested data type. Example: if
                // formats 1, 2 and 3 are available and a window already shows that data type in
                // format 1, format 2 is chosen, and the index becomes result*100+2.
                for (int i = windowIndex; i > 0; i--)
                {
                    if (result == windowDataTypes[i])
                    {
                        availFormats.Remove(windowFormatTypes[i]);
                    }
                }
                if (availFormats.Count > 0)
                {
                    format = availFormats[0];
                }
                else
                {
                    return ret;
                }
            }
            int newResIndex = (int)result * 100 + (int)format;

            if (!_graphResults.ContainsKey(newResIndex))
            {
                return ret;
            }

            IViewModel newResult = _graphResults[newResIndex];

            bool bExistInWindw = false;
            foreach (ResultViewModel rvm in rsvm.Results)
            {
                if (rvm is IDDemodResultViewModel irvm)
                {
                    if (irvm.ResultIndex == newResIndex)
                    {
                        bExistInWindw = true;
                    }
                }
            }
            if (bExistInWindw == true)
            {
                return ret;
            }
            selectedRvm = (ResultViewModel)GetService<INavigationService>().SelectedResult;
            rsvm.ChangeResult(selectedRvm, (ResultViewModel)newResult);
            // After the swap, the new result also becomes the navigation service's selected
            // result.
            GetService<INavigationService>().SelectedResult = newResult;

            if (DDemodDisplayUtils.IsDefaultViewSwitch(Measurement.DataDictionary))
            {
                rsvm.IsDirty.Value = false;  // No need for RUN PLS, 
            }
            else
            {
                rsvm.IsDirty.Value = true;   // show RUN PLS
            }
            ret = true;
            return ret;
        }
        #endregion
    }
    #endregion
}
