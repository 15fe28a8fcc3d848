/*
 * Code-behind for the capture time dialog view; the constructor only loads its XAML-defined
 * content.
 */
using System.Windows.Controls;
using Keysight.XFramework.Presentation;
using Wpf = System.Windows;

namespace Xsa.Presentation.DDemod {
  
  

  /// <summary>
  /// Interaction logic for CaptureTimeDialogView.xaml
  /// </summary>
  public partial class CaptureTimeDialogView {
    public CaptureTimeDialogView()
    {
      InitializeComponent();
    }
  }
}
