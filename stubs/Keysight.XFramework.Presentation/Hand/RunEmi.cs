// Hand-written plain stand-in (engine and host, part Emi): the entries the instrument engine puts in the EMI and
// noise figure measurements' data dictionaries where the project's code reads them as present, the host's
// resource manager service, which answers each message with its own key, its dialog service (StandInDialogService),
// and the engine's trace names (an enum) with the RTSA's trace keys kept apart.
namespace Keysight.XFramework.Presentation
{
    using Keysight.Ccl.Api.UI;
    using Keysight.SA.Data;

    public static partial class StandInEngine
    {
        private static readonly bool Emi = Add(data =>
        {
            // The APD limit's description and comment: one line each.
            data["LimitDescription"] = new ListParameter { Value = new ListValue(new[] { "" }) };
            data["LimitComment"] = new ListParameter { Value = new ListValue(new[] { "" }) };
            // The scan range shown (1-based) of the frequency scan's range table.
            data["SelectedDisplayRange"] = new IntParameter { Value = 1 };
            // The APD limit's method, an APDMethod enum (its first value).
            data["APD Method Limit1"] = new EnumParameter(typeof(Agilent.SA.Measurements.APDMethod));
            // The limit selected (1-based) of the noise figure limit table.
            data["SelectedLimit"] = new IntParameter { Value = 1 };
            // The noise figure measurement keeps its screen annotation state, a boolean parameter (off).
            if (data.Name == "NoiseFigureMeas") data["ScreenAnnotState"] = new BooleanParameter();
            if (data.Name == "FreqScan")
            {
                // The frequency scan's trace type: one per trace, each clear/write (its trace panel labels and restarts by it).
                data["Trace Type"] = TraceTypes(Agilent.SA.Measurements.FrequencyScan.FreqScanMeasurement.TRACE_NUM, Agilent.SA.Measurements.TraceType.ClearWrite);
            }
        });
    }

    /// <summary>A resource manager of the host: a message reads as its own key.</summary>
    public class StandInResourceManager : ISAResourceManager
    {
        public dynamic GetMessage(string p0) => p0;
    }
}

namespace Agilent.SA.InstInterfaces
{
    using Keysight.XFramework.Presentation;

    public partial class StandInHostServices : ISAResourceManagerFactory
    {
        public ISAResourceManager GetResourceManager(string p0) => new StandInResourceManager();
    }
}

namespace Keysight.XFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>The host's dialog service (plain stand-in): a dialog shown is opened and kept in the list of open dialogs.</summary>
    public class StandInDialogService : IDialogService
    {
        public List<object> Open { get; } = new List<object>();
        public dynamic CloseAllPopups => null;
        public void Show(object content)
        {
            if (content is XMessageBox box) box.IsOpen = true;
            Open.Add(content);
        }
        public void Show(XMessageBox messageBox) => Show((object)messageBox);
        public void ShowDialog(XMessageBox message) => Show((object)message);
        public void Show(object content, object placement, object p2, bool p3, object p4) => Show(content);
        public void Show(object content, FrameworkElement placementTarget) => Show(content);
        public void Show(object content, FrameworkElement placementTarget, Action closed, bool p3) => Show(content);
        public dynamic Show(dynamic msgBox, dynamic p1, dynamic p2, bool p3, dynamic bottom, dynamic p5, bool p6) { Show((object)msgBox); return null; }
        public void Show(dynamic p0, FrameworkElement resultTitleControl, Action p2) => Show((object)p0);
        public void Show(XMessageBox msgbox, dynamic p1, dynamic p2, bool p3, dynamic topLeft, dynamic p5) => Show((object)msgbox);
        public void SuppressAllOverlays(bool suppress) { }
    }
}

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// The engine's trace names, an enum of the traces numbered from 1 (the frequency scan casts its trace numbers to
    /// it, the log plot's copy and exchange list its members).
    /// </summary>
    public enum TraceNames
    {
        Trace1 = 1,
        Trace2 = 2,
        Trace3 = 3,
    }
}

namespace Agilent.SA.Serialize
{
    /// <summary>The RTSA's save and recall trace keys (plain stand-in: each holds its own name).</summary>
    public partial class TraceNames
    {
        public static string RtsaRecallTrace { get; set; } = "RtsaRecallTrace";
        public static string RtsaSaveTrace { get; set; } = "RtsaSaveTrace";
    }
}
