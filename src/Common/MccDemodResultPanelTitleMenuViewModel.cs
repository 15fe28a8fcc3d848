/*
 * Popup menu view model that holds one enum value, "SelectedComponentCarrier", which starts at the
 * primary carrier and is labelled through the resource methods. SelectedCc looks that value up by
 * name in Values, so it yields the value only after Initialize has added it. The constructor runs
 * Initialize only for this exact type. Show opens the menu through the dialog service, placed at
 * the bottom-left of the element passed in.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;
using System.Windows;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;

namespace Xsa.Presentation.Common
{
    [View(typeof(MccDemodResultPanelTitleMenuView))]
    public class MccDemodResultPanelTitleMenuViewModel : ResultPanelTitleMenuViewModel
    {
        #region Private Fields
        protected LocalEnumValue<MccMeasComponentCarrier> _selectedCc;
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads from the Values collection rather than the _selectedCc field, so it returns
        /// whatever value is registered under that name.
        /// </summary>
        public LocalEnumValue<MccMeasComponentCarrier> SelectedCc
        {
            get { return (LocalEnumValue<MccMeasComponentCarrier>)this.Values["SelectedComponentCarrier"]; }
        }
        #endregion

        #region Constructor
        public MccDemodResultPanelTitleMenuViewModel(IViewModel parent, Locator locator, ServiceContext serviceContext)
            : base(parent, locator, serviceContext)
        {
            if (this.GetType() == typeof(MccDemodResultPanelTitleMenuViewModel))
            {
                this.Initialize();
            }
        }
        #endregion

        #region Methods

        private void Initialize()
        {
            base.Initialize();

            _selectedCc = new LocalEnumValue<MccMeasComponentCarrier>("SelectedComponentCarrier");
            _selectedCc.LabelFunc = SoftpanelResources.Methods.ComponentCarrier;
            _selectedCc.Value = MccMeasComponentCarrier.PCC;
            this.AddValue(_selectedCc);
        }
        

        public void Show(FrameworkElement resultTitleControl)
        {
            this.DialogService.Show(this, resultTitleControl, null, true, Placement.BottomLeft);
        }
        #endregion
    }
}
