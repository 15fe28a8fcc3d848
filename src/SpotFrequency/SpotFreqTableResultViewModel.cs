/*
 * Shows the measured noise trace as a fixed 101-row table with a 1-based index column and a noise
 * column. The framework calls each column's GetFunction once per row. The noise column reads the
 * current result trace through GetNoiseValueToStr, which copies the trace into the buffer that
 * Initialize allocates.
 */
using System;
using System.Collections.Generic;
using Xsa.Presentation.Utils;
using Keysight.SA.Data;
using Agilent.SA.Measurements.SpotFrequency;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Keysight.Ccl.Api.UI;
using Agilent.SA.Application.ResourceCatalog;
using Hooks = Keysight.SA.Hooks;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.SpotFrequency
{
    [View(typeof(SpotFreqTableResultView))]
    public class SpotFreqTableResultViewModel : ResultViewModelEx
    {
        // Cache of the trace values, reused for every row lookup to avoid allocation.
        private double[] _traceArrayDouble;

        public SpotFreqTableResultViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
             : base(viewData, parent, locator, serviceContext)
        {
            this.ResultName = "Table";
            // Initialize runs here only when this exact type is constructed, so a derived class is
            // left to call it itself after its own constructor has run.
            if (GetType() == typeof(SpotFreqTableResultViewModel))
            {
                Initialize();
            }
        }

        protected void Initialize()
        {            
            base.Initialize();
            // Sized to the 101 rows the table reports, because every noise lookup copies the trace
            // into this buffer.
            _traceArrayDouble = new double[101];
            ConfigureNoiseResult();
        }

        public LocalDataTable NoiseTable { get { return (LocalDataTable)Values["NoiseTable"]; } }

        private void ConfigureNoiseResult()
        {
            this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.List);
            this.Name.GetFunction = () => SoftpanelResources.Methods.List();

            this.AddValue(new LocalDataTable("NoiseTable")
            {
                RowCountFunction = () => 101,
            });

            NoiseTable.AddColumn(new TableResultColumn("IndexResult")
            {
                LabelFunction = () => "#",
                GetFunction = (int i) => (i + 1).ToString()
            });

            NoiseTable.AddColumn(new TableResultColumn("NoiseResult")
            {
                LabelFunction = () => SoftpanelResources.Methods.SsbNoiseColumnName(),
                GetFunction = (int i) => GetNoiseValueToStr(i)
            });
        }

        /// <summary>
        /// Returns "---" when row i is past the trace length or holds double.MinValue, and a
        /// two-decimal value otherwise: for example, -123.456 becomes "-123.46 dBc/Hz".
        /// </summary>
        public string GetNoiseValueToStr(int i)
        {
            string NoiseResult = string.Empty;
            IListParameter parameter = Data.SafeGet<IListParameter>(NameStrings.ResultTrace);
            // The whole trace is copied again for every row that is requested.
            parameter.Value.CopyTo(_traceArrayDouble, 0);
            if (i < parameter.Value.Length && _traceArrayDouble[i] != double.MinValue)
            {
                NoiseResult = _traceArrayDouble[i].ToString("F2") + " dBc/Hz";
            }
            else
            {
                NoiseResult = "---";
            }
            return NoiseResult;
        }
    }
}
