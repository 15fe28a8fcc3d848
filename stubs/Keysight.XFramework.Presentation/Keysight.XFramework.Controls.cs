// <stubgen> Plain stand-in for the host's namespace Keysight.XFramework.Controls, written from the project's calls.
// Generated: do not edit (a file without this header is kept as hand-written).
#pragma warning disable
[assembly: global::System.Windows.Markup.XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation", "Keysight.XFramework.Controls")]
namespace Keysight.XFramework.Controls
{
    public partial class ArrowLine : global::System.Windows.Controls.Control
    {
        public virtual dynamic ArrowLength { get; set; }
        public static readonly global::System.Windows.DependencyProperty StrokeProperty = global::System.Windows.DependencyProperty.Register("Stroke", typeof(object), typeof(ArrowLine));
        public dynamic Stroke { get => (dynamic)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public virtual double X1 { get; set; }
        public virtual dynamic X2 { get; set; }
        public virtual double Y1 { get; set; }
        public virtual double Y2 { get; set; }
        public ArrowLine() { }
    }
    public partial class Block : global::System.Windows.Controls.Control
    {
        public Block() { }
    }
    public partial class CascadingXListBox : global::System.Windows.Controls.Control
    {
        public CascadingXListBox() { }
    }
    public partial class ConnectorBlock : global::System.Windows.Controls.Control
    {
        public ConnectorBlock() { }
    }
    public partial class ContentBlock : global::System.Windows.Controls.Control
    {
        public virtual dynamic ContentPresenter { get; set; }
        public ContentBlock() { }
    }
    public partial class DockPanel
    {
        public static readonly global::System.Windows.DependencyProperty DockProperty = global::System.Windows.DependencyProperty.RegisterAttached("Dock", typeof(object), typeof(DockPanel));
        public static object GetDock(global::System.Windows.DependencyObject element) => (object)element.GetValue(DockProperty);
        public static void SetDock(global::System.Windows.DependencyObject element, object value) => element.SetValue(DockProperty, value);
        public DockPanel() { }
    }
    public partial class InputOutputBlock : global::System.Windows.Controls.Control
    {
        public InputOutputBlock() { }
    }
    public partial class MixerBlock : global::System.Windows.Controls.Control
    {
        public MixerBlock() { }
    }
    public partial class ResultPanelTitle : global::System.Windows.Controls.Control
    {
        public ResultPanelTitle() { }
    }
    public partial class SemanticNames
    {
        public SemanticNames() { }
    }
    public partial class View : global::System.Windows.Controls.UserControl
    {
        public virtual void InitializeComponent() { }
        public View() { }
    }
    public partial class XComboBox : global::System.Windows.Controls.Control
    {
        public XComboBox() { }
    }
    public partial class XDisplayValue : global::System.Windows.Controls.Control
    {
        public XDisplayValue() { }
    }
    public partial class XLabel : global::System.Windows.Controls.Control
    {
        public virtual dynamic LabelText { get; set; }
        public XLabel() { }
    }
    public partial class XNumeric : global::System.Windows.Controls.Control
    {
        public XNumeric() { }
    }
    public partial class XNumericToggle : global::System.Windows.Controls.Control
    {
        public XNumericToggle() { }
    }
    public partial class XResultTable : global::System.Windows.Controls.Control
    {
        public XResultTable() { }
    }
    public partial class XScrollViewer : global::System.Windows.Controls.Control
    {
        public XScrollViewer() { }
    }
    public partial class XSettingButton : global::System.Windows.Controls.Control
    {
        public virtual event global::System.Windows.RoutedEventHandler Click;
        public static readonly global::System.Windows.DependencyProperty ContentProperty = global::System.Windows.DependencyProperty.Register("Content", typeof(object), typeof(XSettingButton));
        public dynamic Content { get => (dynamic)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public XSettingButton() { }
    }
    public partial class XSettingTable : global::System.Windows.Controls.Control
    {
        public virtual void DeleteRow(int p0) { }
        public virtual void InsertNewRow(dynamic p0) { }
        public virtual dynamic SelectedIndexValue { get; set; }
        public XSettingTable() { }
    }
    public partial class XSliderButton : global::System.Windows.Controls.Control
    {
        public XSliderButton() { }
    }
    public partial class XTable : global::System.Windows.Controls.Control
    {
        public virtual void FocusAndDeleteRow() { }
        public virtual void FocusAndInsertNewRowBelow() { }
        public XTable() { }
    }
    public partial class XTreeLayoutControl : global::System.Windows.Controls.Control
    {
        public XTreeLayoutControl() { }
    }
}
