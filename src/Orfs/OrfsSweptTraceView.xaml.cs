/*
 * Code-behind for the swept trace view; it only loads the components defined in its XAML.
 */
namespace Xsa.Presentation.Orfs
{
    public partial class OrfsSweptTraceView
    {
        public OrfsSweptTraceView()
        {
            InitializeComponent();
        }
    }
}
