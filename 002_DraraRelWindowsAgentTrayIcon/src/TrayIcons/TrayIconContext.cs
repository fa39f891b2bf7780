/*
 * Hosts the tray UI inside a WinForms application context and builds it through a factory that
 * takes the classic-tray flag. The constructor captures the creating thread's dispatcher, builds
 * the first tray from the current option and subscribes to option changes. Each change callback
 * drops updates that do not change the mode, then queues a swap onto that dispatcher. The swap
 * checks again, puts a new tray in place and then disposes the old one. Disposal ends the
 * subscription and disposes whichever tray is active.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using DraraRel.Configuration.Options;

namespace DraraRel.WindowsAgent.TrayIcon.TrayIcons
{
    public class TrayIconContext : System.Windows.Forms.ApplicationContext, ITrayIconContext
    {
        private readonly ILogger<TrayIconContext> _logger;
        private readonly Func<bool, ITrayIconApplication> _applicationFactory;
        private readonly Dispatcher _dispatcher;
        private readonly IDisposable _optionsChangeRegistration;

        private bool _useClassicTray;
        /// <summary>
        /// The options callback may read this on another thread, and volatile makes the dispose
        /// flag set on the UI thread visible there.
        /// </summary>
        private volatile bool _disposed;

        public TrayIconContext(
            ILogger<TrayIconContext> logger,
            Func<bool, ITrayIconApplication> applicationFactory,
            IOptionsMonitor<SellalixTrayIconOptions> trayIconOptionsMonitor)
        {
            _logger = logger;
            _applicationFactory = applicationFactory;
            // Tray icon is the UI thread; capture the dispatcher to marshal
            // options-change callbacks (which may arrive on an arbitrary thread)
            // back onto it before swapping the UI.
            _dispatcher = Dispatcher.CurrentDispatcher;

            _useClassicTray = trayIconOptionsMonitor.CurrentValue.UseClassicTray;
            Application = _applicationFactory(_useClassicTray);

            _optionsChangeRegistration = trayIconOptionsMonitor.OnChange(OnTrayOptionsChanged);
        }

        /// <summary>
        /// The active tray UI, selected by the UseClassicTray startup option.
        /// Replaced when the option changes at runtime.
        /// </summary>
        public ITrayIconApplication Application { get; private set; }

        private void OnTrayOptionsChanged(SellalixTrayIconOptions options)
        {
            // This early check avoids queuing work for option reloads that leave the mode
            // unchanged or arrive after disposal.
            if (_disposed || options.UseClassicTray == _useClassicTray)
            {
                return;
            }

            _dispatcher.BeginInvoke(new Action(() => SwapTrayUi(options.UseClassicTray)));
        }

        private void SwapTrayUi(bool useClassicTray)
        {
            // This is checked again because state can change between queuing and running. For
            // example, two reloads that both set true while the mode is false each queue a swap;
            // the first swaps and the second returns here.
            if (_disposed || useClassicTray == _useClassicTray)
            {
                return;
            }

            try
            {
                // The new tray is built before anything is replaced, so if the factory throws,
                // Application and _useClassicTray keep their old values and the current tray stays
                // in use.
                ITrayIconApplication newTray = _applicationFactory(useClassicTray);
                ITrayIconApplication oldTray = Application;
                Application = newTray;
                _useClassicTray = useClassicTray;

                // The old tray is disposed only after the new one is active; if disposal throws,
                // the swap still stands and the error is logged.
                oldTray?.Dispose();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to swap the tray UI to {Mode}; keeping the current tray.",
                    useClassicTray ? "classic" : "modern");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose call returns here, so the registration and tray are disposed
            // once.
            if (_disposed) return;

            if (disposing)
            {
                _optionsChangeRegistration?.Dispose();
                Application?.Dispose();
            }
            _disposed = true;

            base.Dispose(disposing);
        }
    }
}
