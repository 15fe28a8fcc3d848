/*
 * Code-behind that only loads the bottom-left graph annotation control's markup.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Txp
{
    /// <summary>
    /// Interaction logic for TxPowerBottomLeftGraphAnnotation.xaml
    /// </summary>
    public partial class TxPowerBottomLeftGraphAnnotation : UserControl
    {
        public TxPowerBottomLeftGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
