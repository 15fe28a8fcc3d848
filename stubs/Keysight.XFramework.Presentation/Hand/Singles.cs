// Hand-written plain stand-in (host framework): what the host's dialog view model base keeps. Like ViewModelBase, it keeps
// the parent, locator and services it is made with (its constructor in the generated file) and the children it is given.
namespace Keysight.XFramework.Presentation
{
    using System.Collections.Generic;

    public partial class DialogViewModelBase
    {
        public virtual IViewModel Parent { get; set; }
        public virtual List<IViewModel> ChildViewModels { get; set; } = new List<IViewModel>();
    }
}
