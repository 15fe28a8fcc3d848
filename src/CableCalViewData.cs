using Agilent.Sa.SystemApplication;
using static Agilent.Sa.SystemApplication.ShowContent;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System.Collections.Generic;
using System.Linq;

namespace Xsa.Presentation
{
  /// <summary>
  /// Table of I/Q cable calibration times with one row per port, reading from the shared _data
  /// rows.
  /// </summary>
  public class CableCalViewData : TableViewDataBase<RowData>
  {
    public LocalDataTable CalibrationTable { get; private set; }
    private List<IParameter> _calibrationList { get; set; }

#pragma warning disable CS0419
    /// <inheritdoc cref="{TableViewDataBase}"/>
    public CableCalViewData(ServiceContext serviceContext)
      : base(serviceContext, "CalibrationTable")
    { }
#pragma warning restore CS0419

    /// <summary>
    /// The index is assumed to be within _data; the table only asks for rows that exist after a
    /// refill.
    /// </summary>
    private object GetColumn1(int index)
    {
      return _data[index].Column1;
    }

    private object GetColumn2(int index)
    {
      return _data[index].Column2;
    }

    /// <summary>
    /// Fills the table with the cable calibration times
    /// </summary>
    public void GetCableCalTimes()
    {
      // Clearing first replaces the rows instead of appending to them, so a repeated call never
      // duplicates ports.
      base._data.Clear();

      ShowContent template = new ShowContent();

      // RowData is defined in ShowContent - here we are accessing the list of all rows
      //  that we want in the table (the table will loop over the list and display each item)
      ContentData displayTable = template.GetIqCableCalTimes();

      // If ShowContent returns no rows, the table is left empty but still gets notified.
      _data.AddRange(displayTable.ToList());

      // Raised after the refill so the grid reads the complete set of rows.
      FireDataChanged();
    }

    /// <inheritdoc/>
    protected override void AddColumns(LocalDataTable table)
    {
      // The column keys "Port" and "TimeLastCalibrated" pair with GetColumn1 and GetColumn2;
      // swapping one without the other mislabels the data.
      table.AddColumn(new TableResultColumn("Port")
      {
        GetFunction = GetColumn1,
        LabelFunction = SoftpanelResources.Port
      });

      table.AddColumn(new TableResultColumn("TimeLastCalibrated")
      {
        GetFunction = GetColumn2,
        LabelFunction = SoftpanelResources.LastCalibration
      });

      FireDataChanged();
    }
  }

}
