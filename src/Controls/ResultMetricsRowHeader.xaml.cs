using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ResultMetricsRowHeader.xaml
    /// </summary>
    public partial class ResultMetricsRowHeader : UserControl
    {
        public ResultMetricsRowHeader()
        {
            InitializeComponent();

            // The binding waits for Loaded so that TargetElementName has been assigned and
            // ElementName can resolve in the tree.
            Loaded += (sender, args) =>
            {
                //In the list case, the list is not drowned until report window show.
                //So the ActualHeight is 0 at now.
                // Setting the MinHeight of a ListBoxItem, and combining it with Databinding, we solve this problem.
                Binding binding = new Binding("ActualHeight")
                {
                    ElementName = TargetElementName
                };

                // The height then follows the target's ActualHeight, which keeps row headers
                // aligned with their rows.
                BindingOperations.SetBinding(this, UserControl.HeightProperty, binding);
            };
        }

        public string TargetElementName { get; set; }

        public IViewValue Setting
        {
            get
            {
                return (IViewValue)GetValue(SettingProperty);
            }

            set
            {
                SetValue(SettingProperty, value);
            }
        }

        public static readonly DependencyProperty SettingProperty =
                DependencyProperty.Register
                (
                "Setting",
                typeof(IViewValue),
                typeof(ResultMetricsRowHeader),
                new PropertyMetadata(null)
                );
    }
}
