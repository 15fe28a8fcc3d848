/*
 * Dialog page view model for the advanced setup table. It copies the values the shared view data
 * already holds by name, adds two localized section labels, and takes its name from the advanced
 * setup resource text.
 */
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.QpskEvm
{
    [View(typeof(QpskEvmAdvancedTableView))]
    internal sealed class QpskEvmAdvancedTableViewModel : DialogPageViewModelEx
    {
        #region "Constructors"
        /// <summary>
        /// Initializes a new instance of the <see cref="QpskEvmAdvancedTableViewModel"/> class.
        /// </summary>
        public QpskEvmAdvancedTableViewModel(IViewDataEx viewData, ValuesInfo valuesInfo, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Initialize runs first, so the base setup is in place before values and labels are
            // attached.
            this.Initialize();

            ValueUtils.AddValuesByName(this, viewData);
            // Label texts are given as functions, so they are evaluated when read rather than
            // fixed at construction.
            this.AddValue(new LocalLabel("DemodLabel") { LabelFunc = () => SoftpanelResources.Methods.Demod });
            this.AddValue(new LocalLabel("CompensationLabel") { LabelFunc = () => SoftpanelResources.Methods.Compensation });
            // The name is also a function, so each read returns the current resource text.
            this.Name.GetFunction = () => SoftpanelResources.Methods.AdvancedSetup();
        }
        #endregion
    }
}
