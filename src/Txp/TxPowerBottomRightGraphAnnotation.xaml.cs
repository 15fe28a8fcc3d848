/*
 * Code-behind that only loads the bottom-right graph annotation control's markup.
 */
using System.Windows.Controls;

namespace Xsa.Presentation.Txp
{
    /// <summary>
    /// Interaction logic for TxPowerBottomRightGraphAnnotation.xaml
    /// </summary>
    public partial class TxPowerBottomRightGraphAnnotation : UserControl
    {
        public TxPowerBottomRightGraphAnnotation()
        {
            InitializeComponent();
        }
    }
}
