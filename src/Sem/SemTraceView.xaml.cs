/*
 * Builds the SEM trace view by loading its XAML components.
 */
using Xsa.Presentation.Graph;

namespace Xsa.Presentation.Sem
{
    public partial class SemTraceView
    {
        public SemTraceView()
        {
            this.InitializeComponent();
        }
    }
}
