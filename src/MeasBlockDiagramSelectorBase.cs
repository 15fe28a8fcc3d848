/*
 * Base view model that keeps one block-diagram view model per signal input and shows the one that
 * matches the current Input Port parameter. Derived classes call Initialize, which wires a
 * dependency on Input Port and then calls AddBlockDiagrams, where they register diagrams through
 * RegisterBlockDiagramViewModel. When the dependency fires, SwitchBlockDiagram looks up the
 * current input in the table and sets ActiveDiagram to it. The four block-enabled flags start true
 * and can be changed only by subclasses.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using MeasurementType = Agilent.SA.Measurements.Acpr.MeasurementType;
using DisplayType = Agilent.SA.Measurements.Acpr.DisplayType;
using Keysight.XFramework;

namespace Xsa.Presentation
{
    /// <summary>
    /// A base view model that shows the block diagram for the selected input port.
    /// </summary>
    [View(typeof(BlockDiagramSelectorView))]
    public abstract class MeasBlockDiagramSelectorBase : DiagramViewModelBase
    {
        public const string RFBlockDiagramLocator = "RFBlockDiagram";
        public const string EmixBlockDiagramLocator = "EmixBlockDiagram";
        public const string IQBlockDiagramLocator = "BBIQBlockDiagram";

        /// <summary>
        /// Keyed by signal input. Dictionary.Add throws on a duplicate key, so each input can be
        /// registered only once.
        /// </summary>
        private Dictionary<SignalInput, DiagramViewModelBase> _blockDiagramTable = new Dictionary<SignalInput, DiagramViewModelBase>();

        protected abstract void AddBlockDiagrams();

        private IDataDictionary Data { get; set; }

        private IEnumParameter _inputPort;

        public bool IsBwBlockEnabled { get; protected set; }

        public bool IsTraceBlockEnabled { get; protected set; }

        public bool IsFreqBlockEnabled { get; protected set; }

        public bool IsTriggerBlockEnabled { get; protected set; }

        public MeasBlockDiagramSelectorBase(MeasurementViewData model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(model, parent, viewLocator, serviceContext)
        {
            IsBwBlockEnabled = true;
            IsTraceBlockEnabled = true;
            IsFreqBlockEnabled = true;
            IsTriggerBlockEnabled = true;
            // Casts the model to ViewData to reach its data dictionary, from which Initialize
            // later reads Input Port.
            Data = ((ViewData)model).Data;
        }

        protected void Initialize()
        {
            base.Initialize();

            _inputPort = Data.SafeGet<IEnumParameter>("Input Port");
            // SwitchBlockDiagram is set as the change action of a dependency on the Input Port
            // parameter.
            AddValue(new DependencyValue(null, "SwitchDiagram", null, _inputPort) { ChangedAction = SwitchBlockDiagram });
            AddValue(new ViewModelValue("ActiveDiagram"));

            AddBlockDiagrams();
        }

        private void SwitchBlockDiagram()
        {
            var input = (SignalInput)_inputPort.Value;
            // None leaves the current diagram in place. Any other input must already be
            // registered, or the dictionary lookup throws KeyNotFoundException.
            if (input != SignalInput.None)
            {
                ActiveDiagram.Value = _blockDiagramTable[input];
            }
        }

        /// <summary>
        /// Creates the diagram view model under a child locator with the given name, stores it for
        /// the input and adds it as a child. The hardkeys set is passed through to it.
        /// </summary>
        protected void RegisterBlockDiagramViewModel<viewType>(string name, SignalInput input, ISet<string> hardkeys) where viewType : Keysight.XFramework.Controls.View
        {
            var blockDiagramVM = new MeasBlockDiagramViewModel<viewType>(this, ViewLocator.CreateChild(name), ServiceContext, hardkeys);
            _blockDiagramTable.Add(input, blockDiagramVM);
            AddChild(blockDiagramVM);
        }

        /// <summary>
        /// Returns a new sorted set on each call, so a caller can remove keys without affecting
        /// other callers.
        /// </summary>
        protected ISet<string> GetAllHardkeys()
        {
            return new SortedSet<string>()
            {
                "Trigger",
                "Sweep",
                "Frequency",
                "Amplitude",
                "Bandwidth",
                "MeasSetup",
                "Trace",
                "Marker",
                "Display",
                "InputOutput"
            };
        }

        public DependencyValue SwitchDiagram
        {
            get { return (DependencyValue)this.Values["SwitchDiagram"]; }
        }

        public ViewModelValue ActiveDiagram
        {
            get { return (ViewModelValue)this.Values["ActiveDiagram"]; }
        }
    }
}
