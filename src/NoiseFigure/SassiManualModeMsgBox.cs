/*
 * Shows a modal OK/Cancel warning box for noise figure manual mode and blocks the calling thread
 * until the box closes. ShowMsg sets the text, queues the dialog on the UI dispatcher and waits on
 * a private event that the close action sets. It then returns the result last stored by
 * ModalResult, AutoClose, ContinueManualMode or AbortManualMode. Two events from the dialog helper
 * mirror the box state: the load event is set on activation and reset on close, and the closed
 * event does the opposite.
 */
using System;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using Agilent.SA.Measurements.NoiseFigure;
using Agilent.SA.Application.ResourceCatalog;
using Keysight.XFramework.Presentation;
using Keysight.XFramework.Common;

namespace Xsa.Presentation.NoiseFigure
{
    [View(typeof(XMessageBoxView))]
    public class SassiManualModeMsgBox : XMessageBox, INFManualModeMsgBox
    {
        /// <summary>
        /// Starts unsignalled. ShowMsg resets it and blocks on it, and Closed sets it.
        /// </summary>
        private ManualResetEvent _showMsgSyncEvent = new ManualResetEvent(false);
        private ManualResetEvent _loadManualEvent;
        private ManualResetEvent _closeManualEvent;
        private INFDialogHelper _dialogHelper;
        private Dispatcher _dispatcher;
        private IDialogService _dialogService;
        private NFDialogResult _dialogResult;

        public SassiManualModeMsgBox(INFDialogHelper dialogHelper, ServiceContext serviceContext)
        {
            _dialogHelper = dialogHelper;
            _dialogService = serviceContext.Get<IDialogService>();
            _dispatcher = serviceContext.Get<System.Windows.Threading.Dispatcher>();

            // Either event may be null; every use checks for null first.
            _loadManualEvent = dialogHelper.WaitManualModeMsgLoadEvent;
            _closeManualEvent = dialogHelper.WaitManualModeMsgClosedEvent;

            IsModal = true;
            Buttons = DialogButtons.OKCancel;
            Placement = Placement.Center;
            Icon = MessageBoxIcon.Warning;
            CloseOnEscape = true;

            // Closed is registered as the close action, and that is what releases a caller blocked
            // in ShowMsg.
            CloseAction = new Action(Closed);
        }

        protected override void Activated(object view)
        {
            base.Activated(view);

            if (null != _loadManualEvent)
            {
                _loadManualEvent.Set();
            }

            if (null != _closeManualEvent)
            {
                _closeManualEvent.Reset();
            }
        }

        public override void AutoClose(DialogCloseRequestSource source)
        {
            // Any automatic close is reported as Abort.
            _dialogResult = NFDialogResult.Abort;
            base.AutoClose(source);
        }

        public override void ModalResult(DialogButtons result)
        {
            // Cancel gives Abort and also sets the helper's cancel flag. OK, or any other button,
            // gives Continue.
            _dialogResult = result == DialogButtons.Cancel ? NFDialogResult.Abort : NFDialogResult.Continue;
            if (result == DialogButtons.Cancel)
            {
                _dialogHelper.CancalManualMode = true;
            }

            base.ModalResult(result);
        }

        public NFDialogResult ShowMsg(string message, bool isManualCal)
        {
            Message = message;

            // Closed sets this event and nothing else resets it, so without this reset a second
            // ShowMsg would return at once.
            _showMsgSyncEvent.Reset();
            // The show is queued on the dispatcher and this thread then waits. Calling ShowMsg on
            // the dispatcher's own thread would block the thread that has to show and close the
            // box.
            _dispatcher.BeginInvoke(new Action(() => 
            {
                _dialogService.Show(this,null,null,true,default(Placement),null,false);
            }));
            _showMsgSyncEvent.WaitOne();

            return _dialogResult;
        }

        public void ContinueManualMode()
        {
            // The result is stored before the close is queued, so the waiting ShowMsg returns
            // Continue.
            this._dialogResult = NFDialogResult.Continue;
            _dispatcher.BeginInvoke(new Action(this.Close));
        }

        public void AbortManualMode()
        {
            this._dialogResult = NFDialogResult.Abort;
            _dispatcher.BeginInvoke(new Action(this.Close));
        }

        private void Closed()
        {
            // Releasing the waiter first lets ShowMsg return with the result stored before the
            // close.
            _showMsgSyncEvent.Set();

            if (null != _loadManualEvent)
            {
                _loadManualEvent.Reset();
            }

            if (null != _closeManualEvent)
            {
                _closeManualEvent.Set();
            }
        }
    }
}
