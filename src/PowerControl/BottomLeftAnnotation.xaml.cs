/*
 * Code-behind for a XAML-defined partial class whose constructor only calls InitializeComponent,
 * which loads the content declared in the markup.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Keysight.XFramework.Common;
using Agilent.SA.Graph.DrawEngine;

namespace Xsa.Presentation.PowerControl
{
    /// <summary>
    /// Interaction logic for BottomLeftAnnotation.xaml
    /// </summary>
    public partial class BottomLeftAnnotation
    {
        public BottomLeftAnnotation()
        {
            InitializeComponent();
        }
    }
}
