/*
 * Extends the split graph result set with a marker table pane below it, reusing the trace results
 * passed in. Initialize registers a MarkerTable value that puts a changed view model into result
 * slot 3. It then inserts the bottom sibling and sizes four children.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public class SplitGraphMarkerTableResultSetViewModel : SplitGraphResultSetViewModel
    {
        public SplitGraphMarkerTableResultSetViewModel(IViewDataEx viewData, List<NfigTraceResultViewModelBase> results, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, results, parent, locator, context)
        {
           if(GetType() == typeof(SplitGraphMarkerTableResultSetViewModel)) Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();
            var markerTable = new ViewModelValue("MarkerTable");
            markerTable.OnChange = v => SetResultByIndex((ResultViewModel)v, "3");
            AddValue(markerTable);

            InsertSibling(TreeLayoutSide.Bottom);

            // For this measurement we want a larger marker table. Use improved percentages. (TUQ94806)
            SetSize(0.32 , 0.32 , 0.06 , 0.3);
        }

        public ViewModelValue MarkerTable
        {
            get { return (ViewModelValue)Values["MarkerTable"]; }
        }
        /// <summary>
        /// Sizes go to the upper graph, lower graph, settings and marker table in that order; the
        /// call in Initialize gives 0.32, 0.32, 0.06 and 0.3, which sum to 1.
        /// </summary>
        public void SetSize(double upperResultSize, double lowerResultSize, double settingsResultSize, double markerTableSize)
        {
            ResizeChildren(new GridLength(upperResultSize), new GridLength(lowerResultSize), new GridLength(settingsResultSize), new GridLength(markerTableSize));
        }
    }
}
