/*
 * Code-behind for a XAML view deriving from View; its only logic is the constructor loading the
 * markup-defined layout.
 */
using System.Diagnostics.CodeAnalysis;
using Keysight.XFramework.Controls;

namespace Xsa.Presentation.DDemod
{
    [SuppressMessage(Agilent.XFramework.CommonUtilities.ComplexityAnalysis.Category,
        Agilent.XFramework.CommonUtilities.ComplexityAnalysis.IdPodMaintainabilityIndexRule,
        Justification = "MI is slightly low; lots of dependencies, unlikely we can generate any improvements at this point.")]
    public partial class DemodBitsView : View
    {
        public DemodBitsView()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs, so it must come first.
            InitializeComponent();
        }
    }
}
