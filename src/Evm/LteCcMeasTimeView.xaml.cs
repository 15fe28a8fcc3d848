using System.Windows;
using Keysight.XFramework.Controls;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Evm
{
    /// <summary>
    /// CA Meas Time view
    /// </summary>
    public partial class LteCcMeasTimeView
    {
        public LteCcMeasTimeView()
        {
            InitializeComponent();
        }
    }
}
