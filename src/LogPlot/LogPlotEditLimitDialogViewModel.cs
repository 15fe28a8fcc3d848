using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.LogPlot
{
        /// <summary>
        /// The edit limit dialog viewmodel for logplot case.
        /// </summary>
        internal class LogPlotEditLimitDialogViewModel : DialogViewModelEx
        {
            #region Construction and Destruction

            /// <summary>
            /// Initializes a new instance of EditLimitDialogViewModel class.
            /// </summary>
            /// <param name="viewData">The ViewData.</param>
            /// <param name="parent">The parent.</param>
            /// <param name="viewLocator">
            /// The locator of this view model node in Xsa presentation layer.
            /// </param>
            /// <param name="serviceContext">The ServiceContext.</param>
            public LogPlotEditLimitDialogViewModel(IViewDataEx viewData, IViewModel parent,
                Locator viewLocator, ServiceContext serviceContext)
                : base(viewData, parent, viewLocator, serviceContext)
            {
                // Initialization runs only for this exact type. A subclass must call Initialize
                // itself, so the form is not added twice.
                if (this.GetType() == typeof(LogPlotEditLimitDialogViewModel))
                {
                    Initialize(viewData);
                }
            }

            /// <inheritdoc />
            public override DialogKind Kind
            {
                // The dialog is non-modal, so the rest of the screen stays usable while limits are
                // being edited.
                get { return DialogKind.NonModal; }
            }

            /// <summary>
            /// Initialize the EditLimitDialogViewModel.
            /// </summary>
            protected void Initialize(IViewDataEx viewData)
            {
                // The base dialog is initialized before the form child is added.
                base.Initialize();

                // The form uses the same viewData that was passed to the constructor.
                LogPlotEditLimitFormModel formViewModel =
                    new LogPlotEditLimitFormModel(viewData, this, this.ViewLocator.CreateChild(
                        "EditLimitForm"), this.ServiceContext);
                // Registered as a child, so the form's lifetime follows the dialog.
                this.AddChild(formViewModel, false, false);
            }

            #endregion
    }
}
