/*
 * Builds the save panel for analog-demod measurement data and routes the chosen trace into the
 * export. The demod type given to the constructor picks one of two trace selection managers: FM
 * stereo gets a MarkerTrace_Stereo manager with 26 entries, and every other type gets a
 * MarkerTrace manager with 6 or 8 entries. The other manager is never created and stays null,
 * which is why later methods check for null. Opening refreshes the active manager,
 * SetTraceSaveFlag copies its selection into the export parameter, and SaveFile exports the
 * selected data type or reports it as disabled.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.ADemod;
using Agilent.SA.SystemInternal;
using Agilent.SA.Types;
using Agilent.SA.Utils;  // for EnumUtils
using Keysight.Ccl.Api;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using System.Diagnostics;
using Xsa.Presentation.SaveRecall;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.AnalogDemod
{

    public abstract class ADemodSaveBaseMeasDataViewModel<TEnum> : SaveRecallBaseDataViewModel<TEnum>
   where TEnum : struct, IConvertible, IComparable, IFormattable
    {
        protected ISaveRecallSelectionViewDataManager<MarkerTrace> TraceViewDataManager { get; private set; }  //standard ADemod and AM-FM demod panel
        protected ISaveRecallSelectionViewDataManager<MarkerTrace_Stereo> FmStereoTraceViewDataManager { get; private set; }  //FM Stereo demod panel
        protected DemodType _demodType;

        public ADemodSaveBaseMeasDataViewModel(IViewDataEx model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, DemodType demodType)  : base(model, parent, viewLocator, serviceContext)
        {
            _demodType = demodType;
            // True only when the runtime type is exactly this class; derived constructors repeat
            // the same check for their own type, so the Initialize chain is started from the
            // constructor of the concrete type once all fields are set.
            if (GetType() == typeof(ADemodSaveBaseMeasDataViewModel<TEnum>))
            {
                Initialize();
            }
        }

        protected new void Initialize()
        {
            // Only one of the two managers is created, and it is created before base.Initialize.
            // The derived InitializeDataTypeDefinition passes the property that matches the demod
            // type to its trace entry, so the test here and the test there must stay in step.
            if (_demodType == DemodType.FM_Stereo)
            {
                FmStereoTraceViewDataManager = CreateTraceViewDataManager_FmStereo("TraceSaveShadow", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SaveFromTrace);
            }
            else  //standard ADemod or AM/FM1
            {
                TraceViewDataManager = CreateTraceViewDataManager("TraceSaveShadow", Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.SaveFromTrace);
            }            
            base.Initialize();
            Name.GetFunction = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Methods.MeasurementData;

            // The manager's own Initialize runs only after the base initialization, using the same
            // demod type test, so the non-null manager is the one initialized.
            if (_demodType == DemodType.FM_Stereo)
            {
                FmStereoTraceViewDataManager.Initialize();
            }
            else
            {
                TraceViewDataManager.Initialize();
            }
        }

        protected override bool IsSave
        {
            get { return true; }
        }

        /// <summary>
        /// The entry count comes from GetNumberOfEntries, which reads _demodType, so these
        /// factories rely on the constructor having stored it first.
        /// </summary>
        protected virtual ISaveRecallSelectionViewDataManager<MarkerTrace> CreateTraceViewDataManager(String selectionValueName, Func<String> selectionLabelFunc)
        {
             return new ADemodSaveTraceViewDataManager(ViewData, Data, AddValue, selectionValueName, selectionLabelFunc, GetTraceNames)
            {
                NumberOfEntries = GetNumberOfEntries(),
            };
        }
        protected virtual ISaveRecallSelectionViewDataManager<MarkerTrace_Stereo> CreateTraceViewDataManager_FmStereo(String selectionValueName, Func<String> selectionLabelFunc)
        {
            return new FmStereoSaveTraceViewDataManager(ViewData, Data, AddValue, selectionValueName, selectionLabelFunc, GetTraceNames_Stereo)
            {
                NumberOfEntries = GetNumberOfEntries(),
            };
        }

        /// <summary>
        /// Maps a one-based selection index to a display name, in the same order as
        /// ADemodSaveTraceViewDataManager.SelectionIndexToSelectionEnum; for example, 3 gives the
        /// TimeSpeedError name. Any index outside 1 to 8 returns String.Empty, which the manager
        /// treats as a fallback to its base label.
        /// </summary>
        private string GetTraceNames(int index)
        {
            switch (index)
            {
                case 1: return MarkerTrace.Spectrum.GetGuiName();
                case 2: return MarkerTrace.Waveform.GetGuiName();
                case 3: return MarkerTrace.TimeSpeedError.GetGuiName();
                case 4: return MarkerTrace.TimeMagnitudeError.GetGuiName();
                case 5: return MarkerTrace.TimeFrequencyError.GetGuiName();
                case 6: return MarkerTrace.DeemphasizedWaveform.GetGuiName();
                case 7: return MarkerTrace.DemodWaveformSpectrum.GetGuiName();
                case 8: return MarkerTrace.DemodPeakSpectrum.GetGuiName();
                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Same role for the stereo manager over indices 1 to 26. The cases are not in numeric
        /// order, but each index appears once and matches
        /// FmStereoSaveTraceViewDataManager.SelectionIndexToSelectionEnum, for example 3 is
        /// FM_Right and 4 is FM_MPX.
        /// </summary>
        private string GetTraceNames_Stereo(int index)
        {
            switch (index)
            {
                case 1: return  MarkerTrace_Stereo.Spectrum.GetGuiName();
                case 2: return MarkerTrace_Stereo.Waveform.GetGuiName();
                case 4: return MarkerTrace_Stereo.FM_MPX.GetGuiName();
                case 5: return MarkerTrace_Stereo.FM_Left.GetGuiName();
                case 3: return MarkerTrace_Stereo.FM_Right.GetGuiName();
                case 6: return MarkerTrace_Stereo.TimeSpeedError.GetGuiName();
                case 7: return MarkerTrace_Stereo.TimeMagnitudeError.GetGuiName();
                case 9: return MarkerTrace_Stereo.TimeFrequencyError.GetGuiName();
                case 10: return MarkerTrace_Stereo.TimeL_RError.GetGuiName();
                case 8: return MarkerTrace_Stereo.TimeL_PMError.GetGuiName();
                case 11: return MarkerTrace_Stereo.DeemphasizedWaveform.GetGuiName();
                case 12: return MarkerTrace_Stereo.DeemphasizedLeftWaveform.GetGuiName();
                case 14: return MarkerTrace_Stereo.DeemphasizedRightWaveform.GetGuiName();
                case 15: return MarkerTrace_Stereo.DemodMpxSpectrum.GetGuiName();
                case 13: return MarkerTrace_Stereo.DemodL_RSpectrum.GetGuiName();
                case 16: return MarkerTrace_Stereo.DemodL_PMSpectrum.GetGuiName();
                case 17: return MarkerTrace_Stereo.SuperFrameBitEnergySpectrum.GetGuiName();
                case 19: return MarkerTrace_Stereo.SuperFramePowerDensitySpectrum.GetGuiName();
                case 20: return MarkerTrace_Stereo.SquareOfSuperFrameSpectrum.GetGuiName();
                case 18: return MarkerTrace_Stereo.DemodL_PMPeakSpectrum.GetGuiName();
                case 21: return MarkerTrace_Stereo.LTMPowerDensitySpectrum.GetGuiName();
                case 22: return MarkerTrace_Stereo.SquareOfLtmSpectrum.GetGuiName();
                case 24: return MarkerTrace_Stereo.LtmExtractedSpectrum.GetGuiName();
                case 25: return MarkerTrace_Stereo.SquareOfLtmExtractedSpectrum.GetGuiName();
                case 23: return MarkerTrace_Stereo.LtmExtractedPowerDensitySpectrum.GetGuiName();
                case 26: return MarkerTrace_Stereo.PilotToneExtractedPowerDensitySpectrum.GetGuiName();            
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// FmPlusFm gets 8, matching every index in GetTraceNames, and FM stereo gets all 26. Every
        /// other type, such as Am or Fm, gets 6, even though the maps still define indices 7 and 8.
        /// </summary>
        private int GetNumberOfEntries()
        {
            int numberOfEntries;
            if (_demodType == DemodType.FmPlusFm)
            {
                numberOfEntries = 8;
            }
            else if(_demodType == DemodType.FM_Stereo)
            {
                numberOfEntries = 26;
            }
            else
            {
                numberOfEntries = 6;
            }

            return numberOfEntries;
        }

        protected override void SaveFile(string fullFileName)
        {
            try
            {
                // Save the data
                SaveRecallDataTypeEntry<TEnum> selectedDataTypeEntry = SelectedEntry;
                // A disabled entry is reported through the message service with its own
                // DisabledMessage, and the return skips Close, so the panel stays open.
                if (!selectedDataTypeEntry.IsEnabled)
                {
                    // display and log this as an error
                    var ims = InstrumentServiceProvider.GetService<IMessageService>();
                    ims.PostErrorMsg(ScpiStatusNumber.MassStorageError, selectedDataTypeEntry.DisabledMessage);
                    return;
                }

                // fullFileName is passed by ref, so the export may change it. DataIndex tells the
                // export which item of the selected data type to write, such as the selected trace
                // index.
                _saveRecallServiceWpf.ExportDataToFile(ref fullFileName, selectedDataTypeEntry.FileType, selectedDataTypeEntry.DataIndex);
            }
            catch (Exception e)
            {
                // Failures are logged, not rethrown, with the file name as it stands at that
                // point, and execution still reaches Close below.
                MessageLogger.Instance.PublishException(@"Error saving " + fullFileName, e, EventLogEntryType.Error);
            }
            // done - close me now!
            Close();
        }
        public override void Opening()
        {
            base.Opening();
            // Runs after the base opening so the active trace manager refreshes each time the
            // panel is shown.
            RefreshOnReentry();
        }
        protected virtual void RefreshOnReentry()
        {
            // The null checks return early when the matching manager has not been created yet, for
            // example if this runs before Initialize.
            if (_demodType == DemodType.FM_Stereo)
            {
                if (FmStereoTraceViewDataManager == null)
                    return;
                FmStereoTraceViewDataManager.RefreshOnReentry();
            }            
            else
            {
                if (TraceViewDataManager == null)
                    return;
                TraceViewDataManager.RefreshOnReentry();
            }
        }

        /// <summary>
        /// Nothing is written when the manager is missing or when GetTraceSaveParameter returns
        /// null for this demod type.
        /// </summary>
        protected override void SetTraceSaveFlag()
        {
            if (_demodType == DemodType.FM_Stereo)
            {
                if (FmStereoTraceViewDataManager == null)
                    return;

                var exportTraceType = GetTraceSaveParameter();
                if (exportTraceType != null)
                    exportTraceType.Value = FmStereoTraceViewDataManager.SelectedValue;
            }
            else
            {
                if (TraceViewDataManager == null)
                    return;

                var exportTraceType = GetTraceSaveParameter();
                if (exportTraceType != null)
                    exportTraceType.Value = TraceViewDataManager.SelectedValue;
            }         
        }

        protected override IEnumParameter GetTraceSaveParameter()
        {
            // Am, Fm and FmPlusFm share "ExportTraceType", and FM stereo uses
            // "ExportTraceType_Stereo". Any other demod type gets null, as does an entry that is
            // not an IEnumParameter, because of the as cast.
            if (_demodType == DemodType.Fm || _demodType == DemodType.Am || _demodType == DemodType.FmPlusFm)
            {
                return Data["ExportTraceType"] as IEnumParameter;
            }
            else if (_demodType == DemodType.FM_Stereo)
            {
                return Data["ExportTraceType_Stereo"] as IEnumParameter;
            }
            else
            {
                return null;
            }
        }
    }
}
