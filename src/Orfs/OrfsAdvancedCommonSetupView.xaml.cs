/*
 * Code-behind for the ORFS advanced common setup view; its constructor only loads the content
 * defined in XAML.
 */
namespace Xsa.Presentation.Orfs
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Agilent.SA.Application.ResourceCatalog;
    using Xsa.Presentation.Controls;

    /// <summary>
    /// Interaction logic for OrfsAdvancedCommonSetupView.xaml
    /// </summary>
    public partial class OrfsAdvancedCommonSetupView
    {
        public OrfsAdvancedCommonSetupView()
        {
            InitializeComponent();
        }
    }
}
