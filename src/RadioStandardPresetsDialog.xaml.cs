/*
 * Code-behind for a view derived from View; building it only creates the elements declared in the
 * paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Agilent.SA.Vsa;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation
{
    /// <summary>
    /// Interaction logic for RadioStandardPresetsDialog.xaml
    /// </summary>
    public partial class RadioStandardPresetsDialogView : View
    {
        public RadioStandardPresetsDialogView()
        {
            // Named XAML elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
