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
    public class SweptBlockDiagramSelector : MeasBlockDiagramSelectorBase
    {
        /// <summary>
        /// Initializes a new instance of SweptBlockDiagramSelector
        /// </summary>
        /// <param name="model">Model of the measurement view data</param>
        /// <param name="parent">VM which is the parent of swept block diagram selector</param>
        /// <param name="viewLocator">Identifier for the view</param>
        /// <param name="serviceContext">Set of service</param>
        /// <param name="enableBwBlock">Disable/Enable the BW Block</param>
        /// <param name="enableTraceBlock">Disable/Enable the Trace Block</param>
        /// <param name="enableFreqBlock">Disable/Enable the Frequency Block</param>
        /// <param name="enableTriggerBlock">Disable/Enable the Trigger Block</param>
        public SweptBlockDiagramSelector(
            MeasurementViewData model,
            IViewModel parent,
            Locator viewLocator,
            ServiceContext serviceContext,
            bool enableBwBlock = true,
            bool enableTraceBlock = true,
            bool enableFreqBlock = true,
            bool enableTriggerBlock = true)
            : base(model, parent, viewLocator, serviceContext)
        {
            // The flags must be set before Initialize runs, because AddBlockDiagrams reads them
            // when the diagrams are registered.
            this.IsBwBlockEnabled = enableBwBlock;
            this.IsTraceBlockEnabled = enableTraceBlock;
            this.IsFreqBlockEnabled = enableFreqBlock;
            this.IsTriggerBlockEnabled = enableTriggerBlock;

            // Initialize runs only when this exact type is constructed, so a derived selector can
            // set its own state first and call Initialize itself.
            if (this.GetType() == typeof(SweptBlockDiagramSelector))
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Adding all the block diagrams
        /// </summary>
        protected override void AddBlockDiagrams()
        {
            // Each name removed below must match an x:Name on the block diagram views, or the
            // removal has no effect.
            var hards = this.GetAllHardkeys();

            if (!this.IsBwBlockEnabled)
            {
                hards.Remove("Bandwidth");
            }

            if (!this.IsTraceBlockEnabled)
            {
                hards.Remove("Trace");
            }

            if (!this.IsFreqBlockEnabled)
            {
                hards.Remove("Frequency");
            }

            if (!this.IsTriggerBlockEnabled)
            {
                hards.Remove("Trigger");
            }

            // All three input paths share the same filtered hardkey set, so a hidden block is
            // hidden on every path.
            this.RegisterBlockDiagramViewModel<SweptRFBlockDiagram>(RFBlockDiagramLocator, SignalInput.RFInput, hards);
            this.RegisterBlockDiagramViewModel<SweptEmixBlockDiagram>(EmixBlockDiagramLocator, SignalInput.ElectricalMixer, hards);
            this.RegisterBlockDiagramViewModel<SweptIQBlockDiagram>(IQBlockDiagramLocator, SignalInput.IFBaseband, hards);
        }
    }
}
