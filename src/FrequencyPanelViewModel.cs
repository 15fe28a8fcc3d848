/*
 * Settings panel for frequency that keeps the CenterSpanMode parameter in step with the field the
 * user touches. Initialize copies the view data's values into the panel and caches the parameter.
 * The bound handlers for a left-button release or a single tap on center frequency or span set the
 * parameter true, and those on start or stop frequency set it false, all through one null-guarded
 * setter.
 */
using Keysight.SA.Data;
using Keysight.XFramework.Common;
using Keysight.XFramework.Presentation;
using System;
using Agilent.SA.Vsa;

namespace Xsa.Presentation
{
    /// <summary>
    /// Settings panel for Frequency.
    /// </summary>
    /// <seealso cref="SettingsPanelViewModelEx" />
    [View(typeof(FrequencyPanelView))]
    internal class FrequencyPanelViewModel : SettingsPanelViewModelEx
    {

        /// <summary>
        /// Cached in Initialize. It stays null when the entry under that key is not an
        /// IBooleanParameter, and then every handler does nothing.
        /// </summary>
        IBooleanParameter _isCenterSpanMode;

        /// <summary>
        /// Initializes a new instance of the <see cref="FrequencyPanelViewModel"/> class.
        /// </summary>
        /// <param name="viewData">The view data.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="viewLocator">The view locator.</param>
        /// <param name="serviceContext">The service context.</param>
        public FrequencyPanelViewModel(IViewDataEx viewData, IViewModel parent, Locator viewLocator, ServiceContext serviceContext)
            : base(viewData, parent, viewLocator, serviceContext)
        {
            // Only the exact type initializes here, so for a derived type _isCenterSpanMode stays
            // null until Initialize is called.
            if (GetType() == typeof(FrequencyPanelViewModel))
            {
                Initialize();
            }

        }
        protected void Initialize()
        {
            base.Initialize();

            if (ViewData != null)
            {
                ValueUtils.AddValuesByName(this, ViewData);
            }

            // The as-cast yields null instead of throwing when the entry is of another type.
            _isCenterSpanMode = Data["CenterSpanMode"] as IBooleanParameter;

       }

        [Binding]
        public void CenterFrequency_PreviewMouseLeftButtonUp(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(true);
        }

        [Binding]
        public void CenterFrequency_PreviewSingleTap(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(true);
        }

        [Binding]
        public void Span_PreviewMouseLeftButtonUp(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(true);
        }

        [Binding]
        public void Span_PreviewSingleTap(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(true);
        }

        [Binding]
        public void StartFrequency_PreviewMouseLeftButtonUp(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(false);
        }

        [Binding]
        public void StartFrequency_PreviewSingleTap(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(false);
        }

        [Binding]
        public void StopFrequency_PreviewMouseLeftButtonUp(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(false);
        }

        [Binding]
        public void StopFrequency_PreviewSingleTap(object sender, EventArgs e)
        {
            SetIsCenterSpanMode(false);
        }

        /// <summary>
        /// Writes only when the parameter was found. For example, a tap on stop frequency sets it
        /// false, and repeated taps write the same value again.
        /// </summary>
        private void SetIsCenterSpanMode(bool value)
        {
            if (_isCenterSpanMode != null)
            {
                _isCenterSpanMode.Value = value;
            }
        }
    }
}
