// Hand-written plain stand-ins (part SharedB): members the project's calls need that the generated stand-ins lack.
namespace Agilent.SA.Graph.DrawEngine.Wpf
{
    public partial class DisposableUserControlBase
    {
        /// <summary>Releases the control (plain stand-in: hands on to Dispose(true)).</summary>
        public void Dispose() => Dispose(true);
    }
}

namespace Agilent.SA.Graph
{
    /// <summary>
    /// An arrow symbol the engine draws from a level to a limit level (plain stand-in: it keeps its settings and
    /// draws nothing).
    /// </summary>
    public partial class Arrow
    {
        public virtual bool On { get; set; }
        public virtual global::System.Drawing.Color SymColor { get; set; }
        public virtual void DrawSymbol(global::System.Drawing.Graphics g, int x, int y, int yLimit) { }
    }
}

namespace Agilent.SA.Utils
{
    /// <summary>The GUI names of the engine's enum values (plain stand-in: a name is its own key).</summary>
    public static class EnumGuiNameExtensions
    {
        public static string GetGuiName(this global::System.Enum value, string valueAsString = null) => value.ToString();
    }

    public partial class NativeArray<T0>
    {
        /// <summary>The object to lock while reading the array.</summary>
        public object SyncRoot { get; } = new object();
    }
}

namespace Keysight.SA.Data
{
    public partial class SingleArray
    {
        /// <summary>The object to lock while reading the array.</summary>
        public object SyncRoot { get; } = new object();
    }

    public partial class ArraySegmentEx<T0>
    {
        /// <summary>The object to lock while reading the segment.</summary>
        public object SyncRoot { get; } = new object();
    }
}

namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;

    /// <summary>The host's view of an <see cref="AggregatingPanelViewModel{T0}"/>.</summary>
    public partial class AggregatingPanelView : global::Keysight.XFramework.Controls.View
    {
    }

    public partial class TouchableElement
    {
        /// <summary>Releases the element (plain stand-in: it holds nothing).</summary>
        public virtual void Dispose() { }
    }

    public partial interface IHelpService
    {
        /// <summary>Shows the help of a view model.</summary>
        void ShowHelp(IViewModel context);
    }

    public partial class XGestureEventManager
    {
        /// <summary>Ends the subscriptions that SubscribeToAll made (plain stand-in: nothing is subscribed).</summary>
        public virtual void UnsubscribeFromAll() { }
    }

    /// <summary>Keeps the mouse action managers whose gestures an input device loss aborts.</summary>
    public partial class XGestureAbortControlManager
    {
        private readonly List<MouseActionEventManager> _managers = new List<MouseActionEventManager>();

        public virtual void Add(MouseActionEventManager manager) => _managers.Add(manager);

        public virtual void Remove(MouseActionEventManager manager) => _managers.Remove(manager);

        /// <summary>Aborts every gesture under way (plain stand-in: no gesture is ever under way).</summary>
        public virtual void ForceAbortAllGustureAction() { }
    }
}

namespace Keysight.XFramework.Common
{
    using System;
    using System.Collections.Generic;

    /// <summary>Runs an action on each item of a sequence.</summary>
    public static class EnumerableForEachExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}

namespace Xsa.Measurement.Core
{
    /// <summary>The measurement's configuration (plain stand-in).</summary>
    public partial interface IMeasConfig
    {
        bool SupportAuxWB { get; }
    }
}

namespace Xsa
{
    /// <summary>Names of the trace copy/exchange and meter parameters (plain stand-in: each name is its own key).</summary>
    public partial class Names
    {
        public static string AutoPreamp { get; set; } = nameof(AutoPreamp);
        public static string AutoRange { get; set; } = nameof(AutoRange);
        public static string BargraphDetector { get; set; } = nameof(BargraphDetector);
        public static string BargraphLimitAmplitude { get; set; } = nameof(BargraphLimitAmplitude);
        public static string BargraphLimitDisplay { get; set; } = nameof(BargraphLimitDisplay);
        public static string BargraphState { get; set; } = nameof(BargraphState);
        public static string FromTrace { get; set; } = nameof(FromTrace);
        public static string MaxHoldTime { get; set; } = nameof(MaxHoldTime);
        public static string MaxHoldTimeType { get; set; } = nameof(MaxHoldTimeType);
        public static string MeasTime { get; set; } = nameof(MeasTime);
        public static string SelectedBargraph { get; set; } = nameof(SelectedBargraph);
        public static string ToTrace { get; set; } = nameof(ToTrace);
        public static string TraceCopy { get; set; } = nameof(TraceCopy);
        public static string TraceExchange { get; set; } = nameof(TraceExchange);
        public static string UseLimitLine { get; set; } = nameof(UseLimitLine);
    }
}
