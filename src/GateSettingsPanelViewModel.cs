/*
 * Builds the gate settings softpanel by pulling the gate-related values out of the supplied view
 * data and giving the panel its localized title. The constructor runs Initialize only when the
 * object is exactly this type, so a derived panel has to call the protected Initialize itself once
 * its own construction has finished.
 */
using Agilent.SA.Vsa;
namespace Xsa.Presentation
{
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using Agilent.SA.Application.ResourceCatalog;

    [View(typeof(GateSettingsPanelView))]
    internal class GateSettingsPanelViewModel : SettingsPanelViewModelEx
    {
        public GateSettingsPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewlocator, ServiceContext context)
            : base(viewData, parent, viewlocator, context)
        {
            if (GetType() == typeof(GateSettingsPanelViewModel))
            {
                Initialize(viewData);                
            }
        }
        protected void Initialize(IViewDataEx viewData)
        {
            base.Initialize();
            AddParameters(viewData);

            // The title is supplied as a function, so the resource string is looked up each time
            // Name is read rather than fixed at construction.
            Name.GetFunction = () => SoftpanelResources.GateSettings;
        }
        private void AddParameters(IViewDataEx viewData)
        {
            // The list mixes names from ParameterRepository.Names and ValueUtils.Properties, and
            // both are passed through the same call.
            this.IncludeValuesByName(viewData, ParameterRepository.Names.GateState, ParameterRepository.Names.GateView, ParameterRepository.Names.GateDelay, ParameterRepository.Names.GateLength, ValueUtils.Properties.GateMethod,
                                ValueUtils.Properties.GateControl, ValueUtils.Properties.GateHoldoff, ParameterRepository.Names.GateHoldoffAuto, ValueUtils.Properties.GateDelayCompensation,
                                ParameterRepository.Names.GateViewSweepTime, ParameterRepository.Names.GateViewStartTime
                                );
        }
    }
}
