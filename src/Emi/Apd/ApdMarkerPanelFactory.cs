/*
 * Builds the APD marker menus as panel factories bound to named data-dictionary entries. The
 * settings, peak search and properties panels use the base factories with APD keys, with Normal,
 * Delta and Off as the default marker modes. In peak search and marker-to, the marker X value is
 * labelled and parsed as an amplitude. The marker-to factory adds a per-marker action that sends
 * the selected marker to the signal list through MarkerToList, routing the call through a warning
 * dialog when the list already holds 2000 signals.
 */
using Keysight.XFramework.Presentation;
using Agilent.SA.Measurements;
using Agilent.SA.Measurements.Apd;
using Agilent.SA.Application;
using System;
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using MarkerType = Agilent.SA.Measurements.MarkerDepInfos.MarkerType;


namespace Xsa.Presentation.Emi.Apd
{
    internal class ApdMarkerPanelFactory : CommonMarkerPanelFactory
    {
        private IDialogService _iDialog;

        public ApdMarkerPanelFactory(MeasurementViewModelBaseEx viewModel, IDialogService dialog)
            : base(viewModel)
        {
            _iDialog = dialog;
        }

        public override MarkerSettingsPanelFactory CreateMarkerSettings(List<object> markerTypes = null, Enum markerOffEnumEntry = null, bool coupledMarkerContained = true, Func<string> customLabelFunc = null, Units customUnits = null)
        {

            // A null markerTypes or markerOffEnumEntry falls back to the defaults here, so callers
            // may pass null for either.
            if (markerTypes == null)
            {
                markerTypes = new List<object>(new object[]
                {
                    MarkerType.NormalMarker,
                    MarkerType.DeltaMarker,
                    MarkerType.Off
                });
            }
            if (markerOffEnumEntry == null)
            {
                markerOffEnumEntry = MarkerType.Off;
            }


            var settings = new MarkerSettingsPanelFactory(this.DataDictionary);
            settings.RegisterMarkerXKey(NameStrings.MarkerXNormal, customLabelFunc, customUnits);
            settings.RegisterMarkerModeKey("MarkerTypeEnum", markerTypes, markerOffEnumEntry);
            settings.RegisterZeroDeltaKey("ZeroDeltaAction");
            settings.RegisterAllMarkerOffKey("AllOffAction");
            // The coupling key is registered only when coupledMarkerContained is true.
            if (coupledMarkerContained)
                settings.RegisterMarkerCouplingKey("CoupleMarkers");

            return settings;
        }

        public override MarkerPeakSearchPanelFactory CreateMarkerPeakSearch()
        {
            MarkerPeakSearchPanelFactory peakSearch = new MarkerPeakSearchPanelFactory(this.DataDictionary);
            peakSearch.RegisterMarkerXKey(NameStrings.MarkerXNormal, SoftpanelResources.Methods.MarkerAmplitude, Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations));
            peakSearch.RegisterPeakSearchKey("PeakSearchAction");

            return peakSearch;
        }

        public override MarkerPropertiesPanelFactory CreateMarkerProperties(List<object> markerTraces = null, Func<string> customLabelFunc = null, Units customUnits = null)
        {
            var properties = new MarkerPropertiesPanelFactory(this.DataDictionary);
            properties.RegisterMarkerXKey(NameStrings.MarkerXNormal, customLabelFunc, customUnits); ;
            properties.RegisterReferenceMarkerKey("ReferenceTo");
            // Without a trace list, no trace selector key is registered.
            if (markerTraces != null)
                properties.RegisterMarkerTraceKey("MarkerTraceEnum", markerTraces);

            return properties;
        }

        /// <summary>
        /// Declared virtual rather than as an override. The dialog service given to this factory's
        /// constructor is passed on so the marker-to action can show its warning.
        /// </summary>
        public virtual MarkerToPanelFactory CreateMarkerToPanelFactory()
        {
            var vm = new ApdMarkerToPanelFactory(DataDictionary, _iDialog);
            vm.RegisterMarkerXKey(NameStrings.MarkerXNormal, SoftpanelResources.Methods.MarkerAmplitude, Units.ParseWithoutSemantics(UnitTerminations.AmplitudeTerminations));
            vm.RegisterMarkerToListKey();
            return vm;
        }
    }

    internal class ApdMarkerToPanelFactory : MarkerToPanelFactory
    {
        private IIntParameter _numberOfSignal;
        private IDialogService _iDialog;
        private IIntParameter _selectMarker;
        private MarkerToStateFactory _markerToParamFactory;

        public ApdMarkerToPanelFactory(IDataDictionary dataDictionary, IDialogService dialog)
            : base(dataDictionary)
        {
            _iDialog = dialog;
            // The three entries are looked up once, here. The action reads their values each time
            // it runs.
            _numberOfSignal = this.DataDictionary.SafeGet<IIntParameter>("Signal List Number Of Signal");
            _selectMarker = this.DataDictionary.SafeGet<IIntParameter>("SelectedMarker");
            _markerToParamFactory = this.DataDictionary.SafeGet<MarkerToStateFactory>(NameStrings.MarkerToParamFactory);
        }

        public void RegisterMarkerToListKey()
        {
            // The warning text is formatted once with the platform newline and is shared by every
            // marker's action.
            var msg = String.Format(MessageResource.MsgDeleteSignalListWarn, Environment.NewLine);

            // Called with a zero-based marker number, so marker 0 yields an action with argument
            // 1.
            Func<int, IViewValue> paramValue = markerNumber =>
            {
                ActionValue traceAverageCountVal = new ActionValue("MarkerToList", new[] { markerNumber + 1 });
                traceAverageCountVal.LabelFunc = SoftpanelResources.Methods.MkrToList;
                traceAverageCountVal.Action += () =>
                {
                    // The action works on the marker selected when it runs, read from
                    // SelectedMarker, not on markerNumber. At 2000 signals the MarkerToList call
                    // is handed, together with the warning text, to WarnDlgThenAction; below that
                    // count it runs at once.
                    if (this._numberOfSignal.Value == 2000)
                    {
                        Action dlgAction = () =>
                        {
                            this._markerToParamFactory.MarkerToList(this._selectMarker.Value);
                        };

                        WarnBeforeActionPopup.WarnDlgThenAction(_iDialog, msg, dlgAction);
                    }
                    else
                    {
                        this._markerToParamFactory.MarkerToList(this._selectMarker.Value);
                    }
                };
                return traceAverageCountVal;
            };

            // The creator is stored in ParamValueCreators; no value is built here.
            this.ParamValueCreators.Add(paramValue);

        }


    }
}
