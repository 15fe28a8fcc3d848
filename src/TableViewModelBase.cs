/*
 * Defines measurement-list table views. The base view adds a ResultTable with two columns, and
 * each cell is read by row index from one of two string lists. The result-metrics subclass
 * retitles the window and adds a Result column, and the generic subclass keeps a typed per-row
 * list and turns each item into text through an overridable method. InitializeLists empties all
 * lists, creating any that are null, and a null list yields empty cells.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
using Agilent.SA.Application.ResourceCatalog;
using System.Collections.Generic;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

[View(typeof(TableFormMeasListView))]
public class TableFormMeasListViewModelBase : ResultViewModelEx
{
    /// <summary>
    /// Row-indexed text for the Measurement column; while null, every cell in that column reads as
    /// empty.
    /// </summary>
    protected List<string> _categoryList;
    protected List<string> _measItemList;
    public const string ColumnMeasurement = "Measurement";
    public const string ColumnMeasItem = "Measurement Item";

    #region Initialization
    public TableFormMeasListViewModelBase(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
        : base(viewData, parent, locator, serviceContext)
    {
        // Initialize runs only for this exact type; each subclass shown uses the same check and
        // calls its own Initialize, which calls this one through base.
        if (GetType() == typeof(TableFormMeasListViewModelBase))
            Initialize();
    }

    protected new void Initialize()
    {
        base.Initialize();
        this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.MeasurementList);
        this.Name.GetFunction = SoftpanelResources.Methods.MeasurementList;
        // ResultTable looks this value up by the key "ResultTable" and casts it, so it must be
        // added before the columns below, and the key must match.
        this.AddValue(new LocalDataTable("ResultTable"));
        ResultTable.AddColumn(new TableResultColumn(ColumnMeasurement)
        {
            LabelFunction = SoftpanelResources.Methods.Measurement,
            GetFunction = (i) => GetCategory(i),
        });
        ResultTable.AddColumn(new TableResultColumn(ColumnMeasItem)
        {
            LabelFunction = SoftpanelResources.Methods.MeasurementItem,
            GetFunction = (i) => GetMeasItem(i),
        });
    }
    #endregion

    #region Values
    public LocalDataTable ResultTable
    {
        get { return (LocalDataTable)this.Values["ResultTable"]; }
    }
    #endregion

    #region GetList
    private string GetCategory(int i)
    {
        return GetListItem(_categoryList, i);
    }

    protected virtual string GetMeasItem(int i)
    {
        return GetListItem(_measItemList, i);
    }

    /// <summary>
    /// A null list gives an empty string; a non-null list is indexed directly, so i must lie in
    /// 0..Count-1. For example, i = 2 on a two-item list throws ArgumentOutOfRangeException.
    /// </summary>
    private string GetListItem(List<string> list, int i)
    {
        string result = string.Empty;
        if (list != null)
        {
            result = list[i];
        }
        return result;
    }
    #endregion

    #region Update
    /// <summary>
    /// The ref parameter lets the helper store a new list in the caller's field when it is null. An
    /// existing list is kept and only cleared.
    /// </summary>
    private void InitializeList(ref List<string> list)
    {
        if (list == null)
        {
            list = new List<string>();
        }
        list.Clear();
    }

    /// <summary>
    /// Virtual so subclasses with more lists can clear them too; the generic override calls this
    /// first.
    /// </summary>
    protected virtual void InitializeLists()
    {
        InitializeList(ref _categoryList);
        InitializeList(ref _measItemList);
    }
    #endregion
}

#region ResultMetrics
public class TableFormResultMetricsViewModel : TableFormMeasListViewModelBase
{
    public const string ColumnResult = "Result";

    #region Initialization
    public TableFormResultMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
        : base(viewData, parent, locator, serviceContext)
    {
        if (GetType() == typeof(TableFormResultMetricsViewModel))
            Initialize();
    }

    /// <summary>
    /// The base Initialize must run first so that ResultTable exists before the Result column is
    /// added; the title and name set here replace the base ones.
    /// </summary>
    protected new void Initialize()
    {
        base.Initialize();
        this.WindowTitle.LabelFunc = () => GetWindowTitle(SoftpanelResources.Methods.ResultMetrics);
        this.Name.GetFunction = SoftpanelResources.Methods.ResultMetrics;
        ResultTable.AddColumn(new TableResultColumn(ColumnResult)
        {
            LabelFunction = SoftpanelResources.Methods.Result,
            GetFunction = (i) => GetActiveMeasInfo(i),
        });
    }
    #endregion

    #region GetList
    /// <summary>
    /// Returns empty text for every row unless a subclass overrides it.
    /// </summary>
    protected virtual string GetActiveMeasInfo(int i)
    {
        return string.Empty;
    }
    #endregion
}

public class TableFormResultMetricsViewModel<T> : TableFormResultMetricsViewModel
{
    /// <summary>
    /// Typed data for the Result column, indexed by the same row number as the string lists.
    /// </summary>
    protected List<T> _activeMeasInfoList;

    #region Initialization
    public TableFormResultMetricsViewModel(IViewDataEx viewData, IViewModel parent, Locator locator, ServiceContext serviceContext)
        : base(viewData, parent, locator, serviceContext)
    {
        if (GetType() == typeof(TableFormResultMetricsViewModel<T>))
            Initialize();
    }

    protected new void Initialize()
    {
        base.Initialize();
    }
    #endregion

    #region Update
    protected override void InitializeLists()
    {
        base.InitializeLists();
        if (_activeMeasInfoList == null)
        {
            _activeMeasInfoList = new List<T>();
        }
        _activeMeasInfoList.Clear();
    }
    #endregion

    #region GetList
    /// <summary>
    /// A null list gives empty text; otherwise the item at row i is formatted, so row 0 shows
    /// GetColumnResult of the first item.
    /// </summary>
    protected override string GetActiveMeasInfo(int i)
    {
        string result = string.Empty;
        if (_activeMeasInfoList != null)
        {
            result = GetColumnResult(_activeMeasInfoList[i]);
        }
        return result;
    }

    /// <summary>
    /// Returns empty text by default; a subclass supplies the formatting for T.
    /// </summary>
    protected virtual string GetColumnResult(T measInfo)
    {
        return string.Empty;
    }
    #endregion
}
#endregion
}
