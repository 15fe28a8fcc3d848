/*
 * Code-behind for a WPF view derived from View, whose only logic loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for FmtSetup.xaml
    /// </summary>
    public partial class FmtSetupView : View
    {
        public FmtSetupView()
        {
            // Generated from the XAML; without this call the view shows none of its declared
            // elements.
            InitializeComponent();
        }
    }
}
