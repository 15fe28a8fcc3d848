/*
 * Holds the bindable state of one context-menu entry: a header text computed on demand,
 * visibility, checkable and checked flags, and the command to run. Each settable flag raises
 * PropertyChanged only when its value actually changes. Separator entries come only from
 * CreateSeparator, because IsSeparator has a private setter.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Xsa.Presentation
{
    public class MenuItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to false, so a newly built item, separators included, starts hidden until a
        /// caller sets IsVisible.
        /// </summary>
        private bool _isVisible;
        private bool _isCheckable;
        private bool _isChecked;
        private ICommand _command;

        public virtual string Header
        {
            // Reads call LabelFunc every time, so the text follows whatever the delegate returns
            // at that moment. The setter discards its value and no change event is raised for
            // Header here, so overrides that store text must raise the notification themselves.
            get { return LabelFunc.Invoke(); }
            set { }
        }
        public virtual bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // Comparing first keeps bindings from being notified when the same value is
                // assigned again; the other flag setters follow the same rule.
                if (_isVisible != value)
                {
                    _isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }
        public virtual bool IsCheckable
        {
            get { return _isCheckable; }
            set
            {
                if (_isCheckable != value)
                {
                    _isCheckable = value;
                    OnPropertyChanged("IsCheckable");
                }
            }
        }
        public virtual bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        public virtual ICommand Command
        {
            get { return _command; }
            set
            {
                if (_command != value)
                {
                    _command = value;
                    OnPropertyChanged("Command");
                }
            }
        }
        public bool IsSeparator { get; private set; }
        /// <summary>
        /// Internal, so only this assembly can replace the label source; the constructor installs a
        /// delegate returning an empty string, so Header has a delegate to call until one is
        /// assigned.
        /// </summary>
        internal Func<string> LabelFunc { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public MenuItemViewModel()
        {
            LabelFunc = _defaultLabelFunc;
            IsSeparator = false;
        }
        /// <summary>
        /// The object initializer can set IsSeparator because the private setter is reachable from
        /// inside this class.
        /// </summary>
        public static MenuItemViewModel CreateSeparator()
        {
            return new MenuItemViewModel()
            {
                IsSeparator = true
            };
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // Copies the delegate to a local first, so a handler removed between the null check
            // and the call cannot leave a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private static readonly Func<string> _defaultLabelFunc = () => string.Empty;
    }
}
