/*
 * Links a streaming annotation control to a boolean visibility parameter and to two change events,
 * one per mark bit. Changes to the parameter show or collapse the whole control. Each mark event
 * briefly flashes its label, and a per-bit stopwatch drops hits that come less than 200 ms apart.
 * Dispose detaches the three event handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Windows.Media.Animation;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.Graph
{
    public class StreamingAnnotationBridge : IDisposable
    {
        private StreamingAnnotation _ctrl;
        private BooleanParamValue _visibility;
        private IViewValue _bit1;
        private IViewValue _bit2;
        private ObjectAnimationUsingKeyFrames _hider;
        private Stopwatch _lastMark1Hit;
        private Stopwatch _lastMark2Hit;

        public StreamingAnnotationBridge(StreamingAnnotation control, BooleanParamValue globalVisibility, IViewValue bit1Event, IViewValue bit2Event)
        {
            // Without a visibility parameter, the control is hidden and no field or handler is set
            // up, so Dispose and the hit handlers have nothing to act on.
            if (globalVisibility == null)
            {
                control.Visibility = Visibility.Hidden;
                return;
            }

            _ctrl = control;

            _visibility = globalVisibility;
            _visibility.Changed += VisibilityOnChanged;

            _bit1 = bit1Event;
            _bit2 = bit2Event;
            _bit1.Changed += MarkBit1Hit;
            _bit2.Changed += MarkBit2Hit;
            // One-second animation shared by both labels: Visible at its start, Hidden at its end,
            // so a hit shows the label for about a second.
            _hider = new ObjectAnimationUsingKeyFrames { Duration = new Duration(TimeSpan.FromSeconds(1)) };
            _hider.KeyFrames.Add(new DiscreteObjectKeyFrame(Visibility.Visible, KeyTime.FromPercent(0)));
            _hider.KeyFrames.Add(new DiscreteObjectKeyFrame(Visibility.Hidden, KeyTime.FromPercent(1)));
            _lastMark1Hit = new Stopwatch();
            _lastMark2Hit = new Stopwatch();
            // Stopwatches start at construction, so a mark hit within the first 200 ms is ignored.
            _lastMark1Hit.Start();
            _lastMark2Hit.Start();

            _ctrl.WidebandDigitalBusLabel.LabelText = SoftpanelResources.WBDigitalBus.ToUpper();

            _ctrl.MarkBitLabel1.LabelText = _ctrl.MarkBitLabel2.LabelText = SoftpanelResources.Mark.ToUpper();
            // Mark labels start hidden and only appear while the animation runs.
            _ctrl.MarkBitLabel1.Visibility = _ctrl.MarkBitLabel2.Visibility = Visibility.Hidden;
            _ctrl.MarkBitLabel1.LabelText += "1";
            _ctrl.MarkBitLabel2.LabelText += "2";
            // Applies the parameter's current value once, so the control matches it before any
            // change event arrives.
            VisibilityOnChanged(this, null);
        }

        public void Dispose()
        {
            if (_visibility != null)
            {
                _visibility.Changed -= VisibilityOnChanged;
            }

            if (_bit1 != null)
            {
                _bit1.Changed -= MarkBit1Hit;
            }

            if (_bit2 != null)
            {
                _bit2.Changed -= MarkBit2Hit;
            }
        }

        private void VisibilityOnChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var visible = (bool)_visibility.Value;
            _ctrl.Visibility = BoolToVisibility(visible);
        }

        private static Visibility BoolToVisibility(bool visible)
        {
            // False collapses the control so it takes no layout space, unlike the Hidden state
            // used for the mark labels.
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void MarkBit1Hit(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (_visibility == null)
            {
                return;
            }

            // debounce the hit
            if (_lastMark1Hit.ElapsedMilliseconds < 200)
            {
                return;
            }
            // Restarting from the accepted hit means the next hit must come at least 200 ms after
            // this one. Calling BeginAnimation again restarts the one-second display.
            _lastMark1Hit.Restart();
            _ctrl.MarkBitLabel1.BeginAnimation(UIElement.VisibilityProperty, _hider);
        }

        private void MarkBit2Hit(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (_visibility == null)
            {
                return;
            }

            // debounce the hit
            if (_lastMark2Hit.ElapsedMilliseconds < 200)
            {
                return;
            }
            _lastMark2Hit.Restart();
            _ctrl.MarkBitLabel2.BeginAnimation(UIElement.VisibilityProperty, _hider);
        }
    }
}
