/*
 * Result-metrics table whose rows come from the SAMManager held in the measurement data. The row
 * count is only rebuilt when the manager sets ResultsRedraw, and the rebuild clears that flag
 * again. Row labels and result text come from each item's handlers when present.
 */
using System;
using System.Linq.Expressions;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(TableFormResultMetricsView))]
    public class SAMResultMetricsViewModel : TableFormResultMetricsViewModel<MeasurementInfo>
    {
        public SAMResultMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            this.ResultName = "ResultMetrics";

            if (this.GetType() == typeof(SAMResultMetricsViewModel))
                Initialize();
        }

        /// <summary>
        /// Counts the rows from the SAM manager that the engine holds in the measurement's data.
        /// </summary>
        protected new void Initialize()
        {
            // `new` hides the base Initialize, and the constructor calls this version.
            base.Initialize();
            // The manager is fetched on every count, so a replaced manager object is picked up.
            ResultTable.RowCountFunction = () => CountRowNumber(Data.SafeGet<SAMManager>("SAMManager"));
        }

        private int CountRowNumber(SAMManager samManager)
        {
            // The cached count is reused while ResultsRedraw is false and the list exists. A null
            // list forces a build even when the flag is false.
            if (!samManager.ResultsRedraw && this._activeMeasInfoList != null)
                return this._activeMeasInfoList.Count;
            else
                InitializeLists();

            foreach (MeasurementInfo measInfo in samManager.MeasurementInfoList)
            {
                // A row needs both its category and its measurement enabled.
                if (measInfo.CategoryEnableData.Value && measInfo.MeasEnableData.Value)
                {
                    // A category name only appears on the first row of its group; repeats become
                    // empty strings.
                    if (_categoryList.Contains(measInfo.CategoryName))
                        _categoryList.Add(string.Empty);
                    else
                        _categoryList.Add(measInfo.CategoryName);

                    _measItemList.Add(measInfo.MeasName);
                    _activeMeasInfoList.Add(measInfo);
                }
            }
            // Clearing the flag makes later counts return the cached value until the manager sets
            // it again.
            samManager.ResultsRedraw = false;

            return this._activeMeasInfoList.Count;
        }


        protected override string GetMeasItem(int i)
        {
            // i indexes the active list in row order; if the list is null, the label is empty.
            if (this._activeMeasInfoList != null)
                return GetListItem(_activeMeasInfoList[i]);
            else
                return string.Empty;
        }


        private string GetListItem(MeasurementInfo measInfo)
        {
            if (measInfo == null)
                return string.Empty;

            // A name handler, when set, overrides the stored measurement name.
            if (measInfo.UpdateMeasNameHandler != null)
                return measInfo.UpdateMeasNameHandler(measInfo);
            else
                return measInfo.MeasName;
        }


        protected override string GetColumnResult(MeasurementInfo measInfo)
        {
            string strResult = string.Empty;

            // A missing item or handler gives an empty cell; otherwise the handler computes the
            // text.
            if (measInfo != null && measInfo.UpdateResultHandler != null)
                strResult = measInfo.UpdateResultHandler(measInfo);

            return strResult;
        }
    }
}
