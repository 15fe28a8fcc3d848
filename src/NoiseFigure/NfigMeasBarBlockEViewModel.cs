/*
 * Builds measurement bar block E for noise figure, showing the DUT type, LO mode, sideband, fixed
 * frequency and averaging entries. The DUT and LO-mode parameters and the five fixed-frequency
 * parameters are fetched in the constructor before Initialize, because the fixed-frequency
 * annotation computes its visibility, label and text from them. The editable fixed frequency value
 * is rebound by UpdateDutFixedFreq to whatever parameter GetCurrentFixedFrequency returns, each
 * time DUT or LO mode changes.
 */
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(NfigMeasBarBlockEView))]
    internal class NfigMeasBarBlockEViewModel : MeasBarBlockViewModel
    {
        public NfigMeasBarBlockEViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext) : base(viewData, parent, viewLocator, serviceContext)
        {
            this._dut = base.Data.SafeGet<IEnumParameter>("DUT");
            this._dutLOMode = base.Data.SafeGet<IEnumParameter>("LOFreqMode");
            this._IFFixedFreqDownconv = base.Data.SafeGet<IFrequencyParameter>("IFFixedFreqDownConv");
            this._IFFixedFreqUpc = base.Data.SafeGet<IFrequencyParameter>("IFFixedFreqUpConv");
            this._LOFixedFreqDownconv = base.Data.SafeGet<IFrequencyParameter>("LOFixedFreqDownConv");
            this._LOFixedFreqUpc = base.Data.SafeGet<IFrequencyParameter>("LOFixedFreqUpConv");
            this._LOFixedFreqMultiStage = base.Data.SafeGet<IFrequencyParameter>(Agilent.SA.Names.NoiseFigureLOFixedFreqMultiStage);
            // Initialize runs only for this exact type, so a derived class must call it after its
            // own setup.
            if (base.GetType() == typeof(NfigMeasBarBlockEViewModel))
            {
                this.Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            this.AddDut();
            this.AddLoMode();
            this.AddSideband();
            this.AddFixedFreq();
            this.AddNifgAverage();
        }

        private void AddDut()
        {
            IViewValue dUT = this.MeasBarViewData.Values["DUT"];
            if (dUT != null)
            {
                base.AddValue(dUT);
            }
        }

        private void AddLoMode()
        {
            IViewValue freqMode = this.MeasBarViewData.Values["LOFreqMode"];
            if (freqMode != null)
            {
                base.AddValue(freqMode);
            }
        }

        private void AddSideband()
        {
            // Each sideband entry comes from the shared measurement bar view data and is added
            // only when it is not null.
            IViewValue dutSideBand = this.MeasBarViewData.Values["DutSidebandAnnot"];
            if (dutSideBand != null)
            {
                base.AddValue(dutSideBand);
            }
            IViewValue downconvSideband = this.MeasBarViewData.Values["DownconvSideband"];
            if (downconvSideband != null)
            {
                base.AddValue(downconvSideband);
            }
            IViewValue upconvSideband = this.MeasBarViewData.Values["UpConvSideband"];
            if (upconvSideband != null)
            {
                base.AddValue(upconvSideband);
            }
            IViewValue dutSideBandDep = this.MeasBarViewData.Values["DutSidebandDep"];
            if (dutSideBandDep != null)
            {
                base.AddValue(dutSideBandDep);
            }
        }

        private void AddFixedFreq()
        {
            this.AddFixedFreqAnnot();
            // The value must be added before UpdateDutFixedFreq runs, since that method looks it
            // up by the key MeasBarDutFixedFreq and casts it.
            base.AddValue(new NumericParamValue(NoiseFigureFunctions.GetCurrentFixedFrequency(base.Data), "MeasBarDutFixedFreq")
            {
                Units = UnitTerminations.FrequencyUnits
            });
            this.UpdateDutFixedFreq();
            // A change to DUT or LO mode rebinds the fixed frequency and resets its label and
            // read-only state.
            base.AddValue(new DependencyValue(base.Data, "FixedFreqDep", true, new object[]
            {
                "DUT",
                "LOFreqMode"
            })
            {
                ChangedAction = new Action(this.UpdateDutFixedFreq)
            });
        }

        private void AddFixedFreqAnnot()
        {
            // The annotation text is recomputed from the DUT, the LO mode and the four downconvert
            // and upconvert fixed-frequency parameters.
            ComputedValue<string> dutFreqAnnot = new ComputedValue<string>(base.Data, "DutFreqAnnotation", true, new object[]
            {
                this._dut,
                this._dutLOMode,
                this._IFFixedFreqDownconv,
                this._IFFixedFreqUpc,
                this._LOFixedFreqDownconv,
                this._LOFixedFreqUpc
            })
            {
                LabelFunc = new Func<string>(SoftpanelResources.Methods.LOTitle),
                GetFunction = new Func<string>(this.GetDutFreqAnnot),
                Modifier = new ValueModifier<ComputedValue<string>>(delegate (ComputedValue<string> cv)
                {
                    // Visible for Downconvert and Upconvert, and for MultiStage_Unbpf only with an
                    // External LO; for example, MultiStage_Unbpf with an Internal LO hides it.
                    bool isVisible = (DUTTypes)this._dut.Value == DUTTypes.Downconvert || (DUTTypes)this._dut.Value == DUTTypes.Upconvert || ((DUTTypes)this._dut.Value == DUTTypes.MultiStage_Unbpf && (ExtLOMode)this._dutLOMode.Value == ExtLOMode.External);
                    cv.IsVisible = isVisible;
                    // An External LO labels the annotation with the LO title; every other LO mode
                    // uses the IF title.
                    if ((ExtLOMode)this._dutLOMode.Value == ExtLOMode.External)
                    {
                        cv.LabelFunc = new Func<string>(SoftpanelResources.Methods.LOTitle);
                        return;
                    }
                    cv.LabelFunc = new Func<string>(SoftpanelResources.Methods.IFTitle);
                }, new object[]
                {
                    this._dutLOMode,
                    this._dut
                })
            };
            base.AddValue(dutFreqAnnot);
        }

        private void AddNifgAverage()
        {
            // The averaging annotation, average number and average state entries are each added
            // only when present.
            IViewValue avg = this.MeasBarViewData.Values["AverageAnnotation"];
            if (avg != null)
            {
                base.AddValue(avg);
            }
            IViewValue avgNum = this.MeasBarViewData.Values["Sweep Average Number"];
            if (avgNum != null)
            {
                base.AddValue(avgNum);
            }
            IViewValue avgState = this.MeasBarViewData.Values["Sweep Average State"];
            if (avgState != null)
            {
                base.AddValue(avgState);
            }
        }

        /// <summary>
        /// Picks the fixed frequency to show. Downconvert with an External LO gives the downconvert
        /// LO fixed frequency, and with any other LO mode the downconvert IF one; Upconvert works
        /// the same way. MultiStage_Unbpf always gives the multi-stage LO frequency, and any other
        /// DUT type returns an empty string.
        /// </summary>
        private string GetDutFreqAnnot()
        {
            // Every branch formats its parameter with this same pattern, which ends in Hz.
            string formatter = "{0:A8}Hz";
            string result = string.Empty;
            switch ((DUTTypes)this._dut.Value)
            {
            case DUTTypes.Downconvert:
                if ((ExtLOMode)this._dutLOMode.Value == ExtLOMode.External)
                {
                    result = this._LOFixedFreqDownconv.FormatValue(formatter);
                }
                else
                {
                    result = this._IFFixedFreqDownconv.FormatValue(formatter);
                }
                break;
            case DUTTypes.Upconvert:
                if ((ExtLOMode)this._dutLOMode.Value == ExtLOMode.External)
                {
                    result = this._LOFixedFreqUpc.FormatValue(formatter);
                }
                else
                {
                    result = this._IFFixedFreqUpc.FormatValue(formatter);
                }
                break;
            case DUTTypes.MultiStage_Unbpf:
                result = this._LOFixedFreqMultiStage.FormatValue(formatter);
                break;
            }
            return result;
        }

        /// <summary>
        /// Rebinds the fixed frequency value to the parameter GetCurrentFixedFrequency now returns,
        /// then sets its label and read-only state.
        /// </summary>
        private void UpdateDutFixedFreq()
        {
            ExtLOMode lOMode = (ExtLOMode)this._dutLOMode.Value;
            NumericParamValue fixedFreq = (NumericParamValue)base.Values["MeasBarDutFixedFreq"];
            fixedFreq.SafeSwapParam(NoiseFigureFunctions.GetCurrentFixedFrequency(base.Data));
            // External gives the LO fixed title and Internal the IF fixed title; any other mode
            // keeps the label already set.
            switch (lOMode)
            {
            case ExtLOMode.External:
                fixedFreq.LabelFunc = new Func<string>(SoftpanelResources.Methods.LOFixedTitle);
                break;
            case ExtLOMode.Internal:
                fixedFreq.LabelFunc = new Func<string>(SoftpanelResources.Methods.IFFixedTitle);
                break;
            }
            // Read-only when DUT is None, or when DUT is MultiStage_Unbpf with an Internal LO; for
            // example, MultiStage_Unbpf with an External LO, or Downconvert in any LO mode, stays
            // editable.
            bool isReadOnly = false;
            if ((DUTTypes)this._dut.Value == DUTTypes.None)
            {
                isReadOnly = true;
            }
            else if ((DUTTypes)this._dut.Value == DUTTypes.MultiStage_Unbpf)
            {
                isReadOnly = ((ExtLOMode)this._dutLOMode.Value == ExtLOMode.Internal);
            }
            fixedFreq.IsReadOnly = isReadOnly;
        }

        /// <summary>
        /// Set once in the constructor and read by the annotation, its modifier and
        /// UpdateDutFixedFreq.
        /// </summary>
        private IEnumParameter _dut;

        private IEnumParameter _dutLOMode;

        private IFrequencyParameter _IFFixedFreqDownconv;

        private IFrequencyParameter _IFFixedFreqUpc;

        private IFrequencyParameter _LOFixedFreqMultiStage;

        private IFrequencyParameter _LOFixedFreqDownconv;

        private IFrequencyParameter _LOFixedFreqUpc;
    }
}
