/*
 * Title menu popup that holds a component carrier selector starting at Cc0 and opens through the
 * dialog service with a given element. The result view model bases read SelectedCc from it and
 * hook its change callback.
 */
namespace Xsa.Presentation.CustomOfdm
{
    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.Utils;
    using Keysight.XFramework.Common;
    using Keysight.XFramework.Presentation;
    using System.Windows;
    using System.Windows.Controls;
    using MeasCore;
    using System.Runtime.CompilerServices;

    [View(typeof(DemodResultPanelTitleMenuView))]
    public class DemodResultPanelTitleMenuViewModel : ResultPanelTitleMenuViewModel
    {
        #region Fields
        protected LocalEnumValue<CustomOfdmComponentCarrier> _selectedCc;
        #endregion

        #region Properties
        /// <summary>
        /// Looks the value up by name, so it returns the same object stored in _selectedCc once
        /// Initialize has added it.
        /// </summary>
        public LocalEnumValue<CustomOfdmComponentCarrier> SelectedCc { get { return (LocalEnumValue<CustomOfdmComponentCarrier>)Values["SelectedCc"]; } }
        #endregion

        public DemodResultPanelTitleMenuViewModel(IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(DemodResultPanelTitleMenuViewModel))
            {
                Initialize();
            }
        }

        private void Initialize()
        {
            base.Initialize();
            _selectedCc = new LocalEnumValue<CustomOfdmComponentCarrier>("SelectedCc")
            {
                LabelFunc = SoftpanelResources.Methods.ComponentCarrier
            };
            _selectedCc.Value = CustomOfdmComponentCarrier.Cc0;
            AddValue(_selectedCc);
        }

        public void Show(FrameworkElement resultTitleControl)
        {
            // Callers pass the ResultPanelTitle control found among their view's children.
            DialogService.Show(this, resultTitleControl);
        }
    }
}
