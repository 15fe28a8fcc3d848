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
  public abstract class ProbeCalViewData : TableViewDataBase<RowData>
  {
    public LocalDataTable CalibrationTable { get; private set; }
    protected List<IParameter> _calibrationList { get; set; }

#pragma warning disable CS0419
    /// <inheritdoc cref="{TableViewDataBase}"/>
    public ProbeCalViewData(ServiceContext serviceContext)
      : base(serviceContext, "ProbeCalTable")
    { }
#pragma warning restore CS0419

    /// <summary>
    /// Fill in the display table based on the probe that is attached to this instrument port
    /// </summary>
    public abstract void GetProbeCalTimes();

    /// <inheritdoc/>
    protected override void AddColumns(LocalDataTable table)
    {
      // Same column layout as the cable table, so both tables show port and last calibration time.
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

    /// <summary>
    /// Protected so subclasses and the column delegates read the same _data rows.
    /// </summary>
    protected object GetColumn1(int index)
    {
      return _data[index].Column1;
    }

    protected object GetColumn2(int index)
    {
      return _data[index].Column2;
    }
  }

  public class IProbeCalViewData : ProbeCalViewData
  {
#pragma warning disable CS0419
    /// <inheritdoc cref="{ProbeCalViewData}"/>
    public IProbeCalViewData(ServiceContext serviceContext)
      : base(serviceContext)
    { }
#pragma warning restore CS0419

    public override void GetProbeCalTimes()
    {
      // Clearing before the fill keeps a refresh from adding rows on top of the previous ones.
      base._data.Clear();

      ShowContent template = new ShowContent();

      // RowData is defined in ShowContent - here we are accessing the list of all rows
      //  that we want in the table (the table will loop over the list and display each item)
      ContentData displayTable = template.GetIProbeCalTimes();

      _data.AddRange(displayTable.ToList());

      FireDataChanged();
    }
  }

  public class QProbeCalViewData : ProbeCalViewData
  {
#pragma warning disable CS0419
    /// <inheritdoc cref="{ProbeCalViewData}"/>
    public QProbeCalViewData(ServiceContext serviceContext)
      : base(serviceContext)
    { }
#pragma warning restore CS0419

    public override void GetProbeCalTimes()
    {
      base._data.Clear();

      ShowContent template = new ShowContent();

      // RowData is defined in ShowContent - here we are accessing the list of all rows
      //  that we want in the table (the table will loop over the list and display each item)
      ContentData displayTable = template.GetQProbeCalTimes();

      _data.AddRange(displayTable.ToList());

      FireDataChanged();
    }
  }
}
