/*
 * Hosts the eye diagram trace view, whose constructor only loads the markup that defines its
 * layout.
 */
using System.Windows;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;
using Xsa.Presentation.Graph;
using Keysight.XFramework.Presentation;
using Keysight.SA.Data;

namespace Xsa.Presentation.DDemod
{   
    /// <summary>
    /// Interaction logic for EyeDiagramTraceView.xaml
    /// </summary>
    public partial class EyeDiagramTraceView : View
    {
        public EyeDiagramTraceView()
        {
            InitializeComponent();
        }
    }
}
