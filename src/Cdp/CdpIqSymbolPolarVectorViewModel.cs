/*
 * Shows demodulated WCDMA code-channel symbols as a lime constellation. Each update reads trace 8
 * of the trace array as interleaved I/Q pairs, splits them into two float arrays, scales them by a
 * reference magnitude and hands them to constellation trace 0. The same reference, kept in
 * _refMag, later rescales marker positions, so markers use whatever value the last results update
 * left there. The marker adapter maps source trace 8 onto display trace 0. A result line labels
 * the active channel with its code level, code number, symbol count and slot count.
 */
using System.Collections.Generic;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Dsp;
using Agilent.SA.MAC;
using Agilent.SA.Measurements.CodeDomainWcdma;
using Agilent.SA.Measurements.DemodMeasUtil;
using Agilent.SA.Measurements.WcdmaEnums;
using Agilent.SA.Types;
using Keysight.Ccl.Api.UI;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Graph;
using CdpStrings = Agilent.SA.Measurements.CodeDomainWcdma.NameStrings;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.Cdp
{
    internal class CdpIqSymbolPolarVectorViewModel : IqPolarTraceViewModel
    {
        /// <summary>
        /// Reference magnitude chosen by NormalizeIqTrace; UpdateMarkers divides marker positions
        /// by it so markers land on the scaled trace. It keeps its last value whenever
        /// UpdateResults returns early.
        /// </summary>
        private double _refMag;

        /// <summary>
        /// Corrected  I Trace
        /// </summary>
        private float[] _iSymbolVector;

        /// <summary>
        /// Corrected  Q Trace
        /// </summary>
        private float[] _qSymbolVector;

        /// <summary>
        /// Square root of two, which divides the largest I/Q magnitude when both branches are
        /// shown.
        /// </summary>
        private readonly double SQRT2 = System.Math.Pow(2, 0.5);

        public CdpIqSymbolPolarVectorViewModel(IViewDataEx viewData, ValuesInfo info, IViewModel parent,
            Locator locator, ServiceContext serviceContext)
            : base(viewData, parent, locator, serviceContext)
        {
            this.MarkerAdapter = new CdpPolarMarkerAdapter(viewData);

            // Only source trace 8, the same index UpdateResults reads, maps to display trace 0;
            // every other number yields -1.
            this.MarkerAdapter.TraceNumberConverter = delegate(int n)
            {
                if (n == 8)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            };

            // Runs Initialize only for this exact type, so a derived class can finish its own
            // construction before calling Initialize itself.
            if (GetType() == typeof (CdpIqSymbolPolarVectorViewModel))
            {
                Initialize(info);
            }
        }

        protected void Initialize(ValuesInfo info)
        {
            base.Initialize(info);

            InitializeWindowTitle();

            this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.IQSymbolPolar);
            Name.GetFunction = SoftpanelResources.Methods.IQSymbolPolar;

            Traces.Add(new ConstellationTrace(0));

            (this.Traces[0] as ConstellationTrace).SymbolColor = System.Windows.Media.Colors.Lime;

            // Result line for the active channel; its text comes from GetSubscriptionUnderText.
            ResultValueEx resultValue = new ResultValueEx("ActiveChannel");
            resultValue.GetFunction = () => GetSubscriptionUnderText();

            AddValue(resultValue);
        }

        private string GetSubscriptionUnderText()
        {
            IIntParameter spreadingFactorPara = Data.SafeGet<IIntParameter>(CdpStrings.SresCodeLevel);
            IIntParameter codeNumberPara = Data.SafeGet<IIntParameter>(CdpStrings.SresCodeNumber);
            int nSlots = Data.SafeGet<IIntParameter>(CdpStrings.SresMeasInterval).Value;
            int chipRate = WcdmaDemodCommon.GetSymbolRate(spreadingFactorPara.Value);

             // Symbol count is slots times symbols per slot at the rate derived from the code
             // level; with 15 slots and 10 symbols per slot this gives 150.
             int nSymbols = nSlots * WcdmaCommonUtil.GetNumberOfSymbolPerSlot(chipRate);

            // A zero count leaves the label empty instead of showing 0 symbols.
            if (nSymbols == 0)
            {
                return string.Empty;
            }

            // With the numbers above, code level 8 and code 3 give "C8(3) : 150 symbs (15 slots)".
            return "C" + spreadingFactorPara.Value.ToString() + "(" + codeNumberPara.Value.ToString() + ") : " + nSymbols.ToString() + " symbs (" + nSlots.ToString() + " slots)";

        }

        protected override IqPolarTraceViewModel.KeyNames ParameterKeys
        {
            get
            {
                return new KeyNames();
            }
        }

        protected override double GetXAxisMax()
        {
            return 255.75;
        }

        protected override double GetXAxisMin()
        {
            return 0.0;
        }

        protected override double GetYAxisMax()
        {
            return -1.5;
        }

        protected override double GetYAxisMin()
        {
            return 1.5;
        }
     
        protected override void UpdateResults()
        {
            var valueUintArray = Data.SafeGet<SAListParameterArray<double>>(CdpStrings.TraceArray);
            ListValue listValue = valueUintArray[8].Value;

            // Fewer than two values cannot form one I/Q pair, so the previous trace stays on
            // screen.
            if ((listValue == null) || (listValue.Length) < 2)
                return;

            int nSlots = Data.SafeGet<IIntParameter>(CdpStrings.SresMeasInterval).Value;
            int chipRate = WcdmaDemodCommon.GetSymbolRate(Data.SafeGet<IIntParameter>(CdpStrings.SresCodeLevel).Value);

            int nSymbols = nSlots * WcdmaCommonUtil.GetNumberOfSymbolPerSlot(chipRate);

            // A zero symbol count also skips drawing, although the number of points plotted comes
            // from the list length below.
            if (nSymbols == 0)
            {
                return;
            }
            // Integer division drops an unpaired trailing value: a length of 7 gives 3 symbols.
            int totalsymbols = listValue.Length / 2;

            // Passed by ref so the helper can supply arrays of the required length.
            WcdmaCommonUtil.AllocateArray(ref _iSymbolVector, totalsymbols);
            WcdmaCommonUtil.AllocateArray(ref _qSymbolVector, totalsymbols); 

            for (int i = 0; i < totalsymbols; i++)
            {
                _iSymbolVector[i] = System.Convert.ToSingle(listValue[2 * i]);
                _qSymbolVector[i] = System.Convert.ToSingle(listValue[2 * i + 1]);
            }

            // Scaling happens in place before the arrays reach the trace, and it also sets _refMag
            // for the marker update.
            NormalizeIqTrace(_iSymbolVector, _qSymbolVector);

            Traces[0].Update(_iSymbolVector, _qSymbolVector, totalsymbols);
            Traces[0].IsVisible = true;

            NotifyOfPropertyChange<List<DisplayTrace>>(() => Traces);
        }

        private bool IsBase()
        {
            if (Data.SafeGet<IEnumParameter<RadioDevice>>("Radio Device").Value == RadioDevice.Base)
            {
                return true;
            }
            return false;
        }

        private void NormalizeIqTrace(float[] iTrace, float[] qTrace)
        {
            if (IsBase())
            {
                _refMag = WcdmaCommonUtil.GetMaxMagnitude(iTrace, qTrace) / SQRT2;
            }
            else
            {
                IEnumParameter selectedBranch = Data.SafeGet<IEnumParameter>(CdpStrings.SresIqPart);

                if ((DemodIqBranchType)selectedBranch.Value == DemodIqBranchType.I)
                {
                    _refMag = WcdmaCommonUtil.GetAbsMaximum(iTrace);
                }
                else if ((DemodIqBranchType)selectedBranch.Value == DemodIqBranchType.Q)
                {
                    _refMag = WcdmaCommonUtil.GetAbsMaximum(qTrace);
                }
                else
                {
                    _refMag = WcdmaCommonUtil.GetMaxMagnitude(iTrace, qTrace) / SQRT2;
                }
            }

            WcdmaCommonUtil.NormalizeVector((float)_refMag, iTrace, qTrace);
        }

        protected override void UpdateMarkers()
        {
            // Nothing can be rescaled until the markers, the adapter and the view all exist.
            if (Markers == null || this.MarkerAdapter == null || View == null)
                return;

            Markers.UpdateMarkerCollection(MarkerAdapter);

            // Marker coordinates are divided by the same reference as the trace, so 0.7 with a
            // reference of 1.4 becomes 0.5.
            foreach (MarkerInfo m in Markers)
            {
                m.XPosition = m.XPosition / this._refMag;
                m.YPosition = m.YPosition / this._refMag;

            }
            NotifyOfPropertyChange<MarkerCollection>(() => Markers);
        }
    }
}
