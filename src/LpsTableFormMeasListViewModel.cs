/*
 * Builds the rows of a measurement-list table from the categories passed at construction.
 * Initialize replaces the table's row-count function. Each count then refills the category and
 * item lists from those categories and returns the number of items shown. When the
 * show-all-summary-items parameter is on, every item of an enabled category is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Agilent.SA.Measurements;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    public class LpsTableFormMeasListViewModel : TableFormMeasListViewModel
    {
        private readonly ICategory[] _resultCategories;

        //------------------
        //  Constructors
        //------------------

        // Constructor for Presentaions (in Main assembly)
        public LpsTableFormMeasListViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext, ICategory[] resultCategories) :
            base(viewData, parent, locator, serviceContext)
        {
            // Categories are stored before Initialize, because the row-count lambda set there
            // reads this field.
            _resultCategories = resultCategories;

            this.ResultName = "MeasurenentList";

            if (this.GetType() == typeof(LpsTableFormMeasListViewModel))
                Initialize();
        }


        //----------------
        //  Initialize
        //----------------
        protected void Initialize()
        {
            base.Initialize();

            //Overwrite RowCountFunction for cases of Virtual Panels
            this.ResultTable.RowCountFunction = () => CountRowNumber(_resultCategories);
        }

        //-----------
        //  Methods
        //-----------
        private int CountRowNumber(IEnumerable<ICategory> categories)
        {
            // InitializeLists is called before filling, and every pass appends one category entry
            // and one item entry per shown row.
            InitializeLists();

            var showAllItemsParam = Data.SafeGet<IBooleanParameter>(SAMParameterNameString.ShowAllSummaryItems);
            foreach (ICategory category in categories)
            {
                // A disabled category hides all of its items, even when show-all is on.
                if (category.Enabled)
                {
                    foreach (IRowDefinition rowDef in category.Items)
                    {
                        // Every item must be a MeasurementInfoItemDefinition; any other type makes
                        // this cast throw InvalidCastException.
                        MeasurementInfoItemDefinition measInfo = (MeasurementInfoItemDefinition)rowDef;

                        // Show-all shows every item; otherwise an item needs both a true
                        // EnableData value and Enabled.
                        if (showAllItemsParam.Value || (measInfo.EnableData.Value && measInfo.Enabled))
                        {
                            // Only the first row carrying a category name shows it; later rows get
                            // an empty string. E.g. two rows in "Power" give "Power", "". Because
                            // Contains searches the whole list, a name that recurs after another
                            // category also stays blank.
                            if (_categoryList.Contains(rowDef.CategoryName))
                                _categoryList.Add(string.Empty);
                            else
                                _categoryList.Add(rowDef.CategoryName);

                            _measItemList.Add(rowDef.Name);
                        }
                    }
                }
            }

            // The row count equals the number of shown items, which always matches the category
            // list length.
            return _measItemList.Count;
        }
    }
}
