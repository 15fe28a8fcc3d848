/*
 * Code-behind for the playback dialog. It reports the canvas width to the view model and moves
 * thumbs sideways, either on a mouse drag or on a touch pan. When a touch gesture starts, it finds
 * the thumb under the touch point and keeps it for the pan handler; a touch on the current
 * rectangle selects the current thumb.
 */
using Keysight.XFramework.Controls.Infrastructure;
using Keysight.XFramework.Presentation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Xsa.Presentation.Pulse
{
    /// <summary>
    /// Interaction logic for PulsePlaybackDialogView.xaml
    /// </summary>
    public partial class PulsePlaybackDialogView
    {
        /// <summary>
        /// Set on gesture start and read on each pan; when null, panning moves nothing.
        /// </summary>
        Thumb gestureTargetThumb;

        public PulsePlaybackDialogView()
        {
            InitializeComponent();
        }

        private void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The explicit cast throws if the DataContext is set to another type.
            var viewModel = ((PulsePlaybackDialogViewModel)DataContext);
            viewModel.Width = e.NewSize.Width;
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Thumb thumb = sender as Thumb;
            if (thumb != null)
            {
                Canvas.SetLeft(thumb, Canvas.GetLeft(thumb) + e.HorizontalChange);
            }
        }

        private void Canvas_GestureStarting(object sender, TouchPositionRoutedEventArgs e)
        {
            // The gesture position is relative to RefElement, so it is translated into canvas
            // coordinates before hit-testing.
            var position = e.RefElement.TranslatePoint(new Point(e.Position.X, e.Position.Y),_canvas);
            var element = _canvas.InputHitTest(position);
            this.gestureTargetThumb = UIHelper.FindVisualParent<Thumb>(element as DependencyObject);
            if (this.gestureTargetThumb == null)
            {
                if (element == _currentRectangle)
                {
                    this.gestureTargetThumb = this._currentThumb;
                }
            }
            
        }

        private void Canvas_Pan(object sender, TouchDataRoutedEventArgs e)
        {
            if (gestureTargetThumb != null)
            {
               
                    // A touch pan shifts the thumb by the negative of the delta's X, the opposite
                    // sign to the drag handler.
                    Canvas.SetLeft(gestureTargetThumb, Canvas.GetLeft(gestureTargetThumb) - e.Data.DeltaPoint.X);
            }
        }
    }
}
