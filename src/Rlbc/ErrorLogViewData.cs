/*
 * Turns a list of time-stamp, type and message string triples into rows of a three-column error
 * log table. BuildErrorLogTable replaces the stored CmdLogItem rows and raises one change
 * notification. Each column reads its cell by row index through a private getter, so the getters
 * only see rows loaded by the last build.
 */
namespace Xsa.Presentation.Rlbc {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media.Animation;
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.GPSA;
    using Keysight.SA.Data;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    public class CmdLogItem {
        public string TimsStamp { get; set; }
        public string ErrorType { get; set; }
        public string ErrorMessage { get; set; }

        public CmdLogItem() {
            TimsStamp = string.Empty;
            ErrorType = string.Empty;
            ErrorMessage = string.Empty;
        }

        public override string ToString() {
            // Joins the three fields with the type quoted, for example "10:02, 'Syntax', bad
            // header".
            return string.Format("{0}, '{1}', {2}", TimsStamp, ErrorType, ErrorMessage);
        }
    }

    public class ErrorLogViewData : TableViewDataBase<CmdLogItem> {
        public ErrorLogViewData(ServiceContext serviceContext)
            : base(serviceContext, "ErrorLogTable") {
        }

        protected override void AddColumns(LocalDataTable table) {
            // Each column pairs a column name with a getter that receives the row index and a
            // resource label function for its header.
            table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("TimeStamp") {
                GetFunction = this.GetTimeStampItem,
                LabelFunction = SoftpanelResources.Methods.TimeStampBlank
            });
            table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("ErrorType") {
                GetFunction = this.GetErrorTypeItem,
                LabelFunction = SoftpanelResources.Methods.Type
            });
            table.AddColumn(new Keysight.XFramework.Presentation.TableResultColumn("ErrorMessage") {
                GetFunction = this.GetErrorMessageItem,
                LabelFunction = SoftpanelResources.Methods.Message
            });
        }


        //Make sure this is accessible from the view model.
        public void BuildErrorLogTable(List<Tuple<String, String, String>> lt) {
            // Clearing first makes each call a full replacement, so an empty list leaves an empty
            // table.
            this._data.Clear();
            foreach(Tuple<String, String, String> errorRecord in lt) {
                CmdLogItem record = new CmdLogItem();
                record.TimsStamp = errorRecord.Item1;
                record.ErrorType = errorRecord.Item2;
                record.ErrorMessage = errorRecord.Item3;

                this._data.Add(record);
            }
            // Raised once, after all rows are added, so listeners refresh against the complete
            // list, even when it is empty.
            this.FireDataChanged();
        }

      private object GetTimeStampItem(int index) {
        return this._data[index].TimsStamp;
      }

      private object GetErrorTypeItem(int index) {
        return this._data[index].ErrorType;
      }

      private object GetErrorMessageItem(int index) {
        return this._data[index].ErrorMessage;
      }
    }
}
