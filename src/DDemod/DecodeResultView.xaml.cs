/*
 * Code-behind for the decode results view; the constructor only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.DDemod
{
    /// <summary>
    /// Interaction logic for DecodeResultView.xaml
    /// </summary>
    public partial class DecodeResultView
    {
        public DecodeResultView()
        {
            InitializeComponent();
        }
    }
}
