namespace Xsa.Presentation
{
    using Agilent.SA.GPSA;
    using Agilent.SA.Types;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;

    /// <summary>
    /// We visualize the MeasurementViewData through a BlockDiagram, this class
    /// chooses the appropriate block diagram based upon the passed in MeasurementViewData
    /// </summary>
    public class ToiBlockDiagramSelector : MeasBlockDiagramSelectorBase
    {
        /// <summary>
        /// Initializes a new instance of ToiBlockDiagramSelector
        /// </summary>
        /// <param name="model">Model of the measurement view data</param>
        /// <param name="parent">VM which is the parent of toi block diagram selector</param>
        /// <param name="viewLocator">Identifier for the view</param>
        /// <param name="serviceContext">Set of service</param>
        /// <param name="enableTraceBlock">Disable/Enable the Trace Block</param>
        public ToiBlockDiagramSelector(
            MeasurementViewData model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            bool enableTraceBlock = true)
            : base(model, parent, viewLocator, serviceContext)
        {
            // The flag must be set before Initialize runs, because AddBlockDiagrams reads it when
            // the diagrams are registered.
            this.IsTraceBlockEnabled = enableTraceBlock;

            // Initialize runs only when this exact type is constructed, so a derived selector can
            // set its own state first and call Initialize itself.
            if (this.GetType() == typeof(ToiBlockDiagramSelector))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Adding all the block diagrams
        /// </summary>
        protected override void AddBlockDiagrams()
        {
            var hards = this.GetAllHardkeys();
            // Marker is always removed, and these views have no Marker block.
            hards.Remove("Marker");

            if (!this.IsTraceBlockEnabled)
            {
                hards.Remove("Trace");
            }

            // All three input paths share the same filtered hardkey set.
            this.RegisterBlockDiagramViewModel<ToiRFBlockDiagram>(RFBlockDiagramLocator, SignalInput.RFInput, hards);
            this.RegisterBlockDiagramViewModel<ToiEmixBlockDiagram>(EmixBlockDiagramLocator, SignalInput.ElectricalMixer, hards);
            this.RegisterBlockDiagramViewModel<ToiIQBlockDiagram>(IQBlockDiagramLocator, SignalInput.IFBaseband, hards);
        }
    }
}
