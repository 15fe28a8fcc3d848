/*
 * A result-metrics table whose categories are exposed through ResultCategories. CountRowNumber
 * rebuilds the category, item and active-definition lists from enabled rows, setting each row's
 * parent on the way. GetColumnResult returns an item's stored Value, and only when a result
 * handler is present.
 */
using System.Collections.Generic;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;


namespace Xsa.Presentation
{
    [View(typeof(TableFormResultMetricsView))]
    public class LteAdvCevmResultMetricsViewModel : TableFormResultMetricsViewModel<MeasurementInfoItemDefinition>
    {
        /// <summary>
        /// The setter is protected, so only this class or derived types can assign the categories.
        /// </summary>
        public IEnumerable<ICategory> ResultCategories { get; protected set; }


        //------------------
        //  Constructors
        //------------------
#region Constructor
        public LteAdvCevmResultMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext) :
            base(viewData, parent, locator, serviceContext)
        {
            if (GetType() == typeof(LteAdvCevmResultMetricsViewModel))
                Initialize();
        }
#endregion

        //-----------
        //  Methods
        //-----------
#region Methods
        private int CountRowNumber(IEnumerable<ICategory> categories, ICategory parent)
        {
            // The parent argument is not read; each row's parent is set to the category being
            // walked.
            InitializeLists();

            foreach (ICategory category in categories)
            {
                // Disabled categories and categories with null Items are skipped.
                if (category.Enabled && category.Items != null)
                {
                    foreach (IRowDefinition rowDef in category.Items)
                    {
                        // The parent is assigned to every row in an enabled category, including
                        // disabled rows.
                        rowDef.Parent = category;

                        // Only the row's Enabled flag is checked here, with no EnableData test.
                        if (rowDef.Enabled)
                        {
                            if (_categoryList.Contains(rowDef.CategoryName))
                                _categoryList.Add(string.Empty);
                            else
                                _categoryList.Add(rowDef.CategoryName);

                            _measItemList.Add(rowDef.Name);
                            // The `as` cast stores null for rows of another type, and such rows
                            // still count. GetColumnResult then returns an empty string for them.
                            _activeMeasInfoList.Add(rowDef as MeasurementInfoItemDefinition);
                        }
                   
                    }
                }
            }

            return _activeMeasInfoList.Count;
        }


        protected override string GetColumnResult(MeasurementInfoItemDefinition measInfo)
        {
            string strResult = string.Empty;

            // The handler is only tested for presence and never called; the text is the item's
            // Value.
            if (measInfo != null && measInfo.UpdateResultHandler != null)
                strResult = measInfo.Value;

            return strResult;
        }

#endregion


    }
}
