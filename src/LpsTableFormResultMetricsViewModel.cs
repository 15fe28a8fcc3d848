/*
 * Supplies the rows and result text of a result-metrics table from the categories passed at
 * construction. Initialize replaces the table's row-count function. Each count then rebuilds the
 * category, item and active-definition lists from enabled items. The definitions stored in row
 * order let GetColumnResult ask each item's UpdateResultHandler for its result string.
 */
using System.Collections.Generic;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Measurements;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    [View(typeof(TableFormResultMetricsView))]
    public class LPSTableFormResultMetricsViewModel : TableFormResultMetricsViewModel<MeasurementInfoItemDefinition>
    {
        private readonly ICategory[] _resultCategories;

        //----------------
        //  Constructors
        //----------------
        #region Constructor

        // Constructor for Presentaions (in Main assembly)
        public LPSTableFormResultMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, ICategory[] resultCategories) :
            base(viewData, parent, locator, serviceContext)
        {
            // Stored before Initialize, because the row-count lambda set there reads it.
            _resultCategories = resultCategories;
            this.ResultName = "ResultMetrics";

            // Initialize only runs here for this exact type; a derived type's constructor gets no
            // call from here.
            if (this.GetType() == typeof(LPSTableFormResultMetricsViewModel))
                Initialize();
        }
        #endregion

        //----------------
        //  Initialize
        //----------------
        #region Initialize
        protected void Initialize()
        {
            base.Initialize();

            //Overwrite RowCountFunction for cases of Virtual Panels
            this.ResultTable.RowCountFunction = () => CountRowNumber(this._resultCategories);
        }
        #endregion

        //-----------
        //  Methods
        //-----------
        #region Methods
        private int CountRowNumber(IEnumerable<ICategory> categories)
        {
            InitializeLists();

            foreach (ICategory category in categories)
            {
                if (category.Enabled)
                {
                    foreach (IRowDefinition rowDef in category.Items)
                    {
                        MeasurementInfoItemDefinition measInfo = (MeasurementInfoItemDefinition)rowDef;

                        // Unlike the measurement list, there is no show-all override: items need
                        // both a true EnableData value and Enabled.
                        if (measInfo.EnableData.Value && measInfo.Enabled)
                        {
                            // A category name only appears on its first row; repeats become empty
                            // strings, so the table shows the name once per group.
                            if (_categoryList.Contains(rowDef.CategoryName))
                                _categoryList.Add(string.Empty);
                            else
                                _categoryList.Add(rowDef.CategoryName);

                            _measItemList.Add(rowDef.Name);
                            // The active list keeps the definitions in row order, so the result
                            // column for each row comes from the matching item.
                            _activeMeasInfoList.Add(measInfo);
                        }
                    }
                }
            }

            // The count comes from the active list, which grows in step with the other two lists.
            return _activeMeasInfoList.Count;
        }

        protected override string GetColumnResult(MeasurementInfoItemDefinition measInfo)
        {
            string strResult = string.Empty;

            // A missing item or handler yields an empty cell; otherwise the handler computes the
            // text from the item.
            if (measInfo != null && measInfo.UpdateResultHandler != null)
                strResult = measInfo.UpdateResultHandler(measInfo);

            return strResult;
        }

        #endregion
    }
}
