using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ResultMetricsHeader.xaml
    /// </summary>
    public partial class ResultMetricsHeader : UserControl
    {
        public ResultMetricsHeader()
        {
            InitializeComponent();

            // The binding is made on Loaded and not in the constructor, because TargetElementName
            // is set from XAML after construction and the named element has to be resolvable in
            // the visual tree.
            Loaded += (sender, args) =>
            {
                //In the list case, the list is not drowned until report window show.
                //So the ActualWidth is 0 at now.
                // Setting the MinWidth of a ListBoxItem, and combining it with Databinding, we solve this problem.
                Binding binding = new Binding("ActualWidth")
                {
                    ElementName = TargetElementName
                };

                // From here on the width follows the target's ActualWidth, including later
                // resizes; a missing name leaves the binding unresolved.
                BindingOperations.SetBinding(this, WidthProperty, binding);
            };
        }

        #region public properies

        /// <summary>
        /// Use for setting header's width, using databinding to get the value from the control,
        /// </summary>
        public string TargetElementName { get; set; }

        /// <summary>
        /// Used for getting text.
        /// </summary>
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
        } public static readonly DependencyProperty SettingProperty =
                DependencyProperty.Register
                (
                "Setting",
                typeof(IViewValue),
                typeof(ResultMetricsHeader),
                new PropertyMetadata(null)
                );

        /// <summary>
        /// Used for setting the Text's alignment.
        /// There are 2 case:
        /// 1) Parameter(as ResultMetricsContainer.Header) : Left, 2) Result(as ResultMetricsContainer.Column[]) : Right.
        /// </summary>
        public HorizontalAlignment TextHorizontalAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(TextHorizontalAlignmentProperty);
            }

            set
            {
                SetValue(TextHorizontalAlignmentProperty, value);
            }
        }
        /// <summary>
        /// Defaults to Left, which is the parameter-header case; result columns set Right.
        /// </summary>
        public static readonly DependencyProperty TextHorizontalAlignmentProperty =
            DependencyProperty.Register
            (
                "TextHorizontalAlignment",
                typeof(HorizontalAlignment),
                typeof(ResultMetricsHeader),
                new PropertyMetadata(HorizontalAlignment.Left)
            );
        #endregion
    }
}
