/*
 * Registers three IQ block diagrams, for RF input, Emix and external IF, which all share one
 * hardkey category collection. The Trace category is dropped from that collection when trace
 * blocks are disabled at construction.
 */
using System.Collections.Generic;
using Agilent.SA.Types;
using Xsa.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    class IQBlockDiagramSelector : MeasBlockDiagramSelectorBase
    {
		#region -- Construction --

		public IQBlockDiagramSelector(MeasurementViewData model, IViewModel parent, Locator viewLocator, ServiceContext serviceContext, bool enableTraceBlock = true)
            : base(model, parent, viewLocator, serviceContext)
        {
            IsTraceBlockEnabled = enableTraceBlock;
			// Initialization runs here only when the runtime type is exactly this class, so this
			// constructor does not initialize a subclass.
			if (this.GetType() == typeof(IQBlockDiagramSelector))
			{
				Initialize();
			}
		}
		#endregion

		protected override void AddBlockDiagrams()
        {
            var allCapableCategories = GetAllHardkeys();
            // All three registrations below receive this same collection, so removing Trace
            // affects every diagram.
            if (!IsTraceBlockEnabled) allCapableCategories.Remove("Trace");

            RegisterBlockDiagramViewModel<IQRFBlockDiagram>(RFBlockDiagramLocator, SignalInput.Input1, allCapableCategories);
            RegisterBlockDiagramViewModel<IQEmixBlockDiagram>(EmixBlockDiagramLocator, SignalInput.Emix, allCapableCategories);
            RegisterBlockDiagramViewModel<SweptIQBlockDiagram>(IQBlockDiagramLocator, SignalInput.ExternalIF, allCapableCategories);
        }

    }
}
