/*
 * Code-behind that loads the XAML layout of the strip chart result view.
 */
using System.Windows;
using System.Windows.Controls;

namespace Xsa.Presentation.Emi.StripChart
{
    /// <summary>
    /// Interaction logic for SchResultView.xaml
    /// </summary>
    public partial class SchResultView : Keysight.XFramework.Controls.View
    {
        public SchResultView()
        {
            InitializeComponent();
        }
    }
}
