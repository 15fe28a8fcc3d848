/*
 * Shows an OK/Cancel dialog with a single page. The page holds a parameter list with its result
 * menu hidden and a measurement display panel. The panel gets an extra dependency value whose
 * change handler is copied from its own "SelectedRowDependency" value, so parameter-set changes
 * run the same handler as row selection. The panel's values are attached and detached together
 * with the page.
 */
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using Agilent.SA.Vsa;

namespace Xsa.Presentation.MsrCevm
{
    internal sealed class MsrParameterSetDialogViewModel : DialogViewModelEx
    {
        public override DialogKind Kind
        {
            get
            {
                // The flags are combined, so both OK and Cancel are offered.
                return DialogKind.OK | DialogKind.Cancel;
            }
        }

        public MsrParameterSetDialogViewModel(IViewDataEx viewData, ViewModelBase parent, Locator locator)
            : base(viewData, parent, locator, parent.ServiceContext)
        {
            Initialize();

            AddChild(new PageViewModel(viewData, this, ViewLocator.CreateChild("Page")));
        }

        /// <summary>
        /// Binds this page model to MsrParameterSetDialogView for display.
        /// </summary>
        [View(typeof(MsrParameterSetDialogView))]
        private sealed class PageViewModel : DialogPageViewModelEx
        {
            public IViewModel List { get; private set; }

            public ViewModelBase Panel { get; private set; }

            public PageViewModel(IViewDataEx viewData, ViewModelBase parent, Locator locator)
                : base(viewData, parent, locator, parent.ServiceContext)
            {
                Initialize();
                // Copies values by name from the view data onto the page before the list and panel
                // children are created.
                ValueUtils.AddValuesByName(this, ViewData);

                var listViewModel = new SamParameterListViewModel(viewData, this, ViewLocator.CreateChild("List"));
                List = listViewModel;
                listViewModel.ShowResultMenu.IsVisible = false;
                AddChild(List);

                Panel = new SamMeasDisplayViewModel(viewData, this, true);
                AddChild(Panel);

                // The handler is taken from the panel's existing "SelectedRowDependency" value. If
                // that key is missing or is not a DependencyValue, this line throws.
                Panel.AddValue(new DependencyValue(Data, "ParameterSetDependency", "SelectedFOrmatAndPset")
                    { ChangedAction = ((DependencyValue)Panel.Values["SelectedRowDependency"]).ChangedAction });

                AddValue(new LocalLabel("SelectedRow") { LabelFunc = SoftpanelResources.Methods.SelectedRow, });
                // The page title comes from the resource method, evaluated when read.
                Name.GetFunction = SoftpanelResources.Methods.ParameterSet;
            }

            protected override void Attach(bool attach)
            {
                // The base call runs first. Panel values are then attached or detached explicitly,
                // so they are live only while the page is attached.
                base.Attach(attach);

                if (attach)
                {
                    Panel.Values.Attach();
                }
                else
                {
                    Panel.Values.Detach();
                }
            }
        }
    }
}
