/*
 * Extends the overlaid traces result set with a marker table pane added below it. Initialize runs
 * the base setup and registers a MarkerTable value whose change puts the given view model into
 * result slot 2. It then inserts the bottom sibling and sizes the three children.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Windows;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.NoiseFigure
{
    public class OverlaidTracesMarkerTableResultSetViewModel : OverlaidTracesResultSetViewModel
    {
        public OverlaidTracesMarkerTableResultSetViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext context)
            : base(viewData, parent, locator, context)
        {
            // Only the exact type initializes, and its Initialize calls the base one, so the base
            // setup runs once.
            if (GetType() == typeof(OverlaidTracesMarkerTableResultSetViewModel)) Initialize();
        }

        protected void Initialize()
        {
            base.Initialize();

            var markerTable = new ViewModelValue("MarkerTable");
            markerTable.OnChange = v => SetResultByIndex((ResultViewModel)v, "2");
            AddValue(markerTable);

            InsertSibling(TreeLayoutSide.Bottom);

            // For this measurement we want a larger marker table. Use improved percentages. (TUQ94806)
            SetSize(10.4, 1, 5.6);            
        }

        public ViewModelValue MarkerTable
        {
            get { return (ViewModelValue)Values["MarkerTable"]; }
        }
        public void SetSize(double traceResultSize, double settingsResultSize, double markerTableSize)
        {
            ResizeChildren(new GridLength(traceResultSize), new GridLength(settingsResultSize), new GridLength(markerTableSize));
        }
    }
}
