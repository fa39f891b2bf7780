/*
 * Runs diagnostics in a WPF window through a DiagnosticsRunner. Run disables its button, awaits
 * the runner with a fresh cancellation source kept in _running, and shows the returned message, in
 * the error colour on failure. Closing the window, including through Cancel, cancels a run in
 * progress.
 */
using DraraRel.WindowsAgent.TrayIcon.Forms;
using DraraRel.WindowsAgent.TrayIcon.Properties;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Media;

namespace DraraRel.WindowsAgent.TrayIcon.Views
{
   /// <summary>
   /// The modern tray's twin of <see cref="DiagnosticsForm"/>: the same run logic, themed by the tray.
   /// </summary>
   internal partial class DiagnosticsWindow : Window
   {
      private readonly DiagnosticsRunner _runner;
      /// <summary>
      /// Set only while a run is awaited, so OnClosing can cancel it; null otherwise.
      /// </summary>
      private CancellationTokenSource _running;

      public DiagnosticsWindow( DiagnosticsRunner runner )
      {
         _runner = runner;
         InitializeComponent();
         Title = Properties.Resources.RunDiagnosticsTitle;
         MessageText.Text = Properties.Resources.RunDiagnosticsTooltip;
      }

      public void ApplyTheme( bool isDark )
      {
         Background = new SolidColorBrush( isDark ? Color.FromRgb( 0x20, 0x20, 0x20 ) : Colors.White );
         Foreground = isDark ? Brushes.White : Brushes.Black;
         MessageText.Foreground = Foreground;
         // The button and border colours come from settings and are the same in both themes.
         RunButton.Background = Brush( Settings.Default.ButtonEnabledBackColor );
         RunButton.Foreground = Brush( Settings.Default.ButtonEnabledForeColor );
         CancelButton.BorderBrush = Brush( Settings.Default.CancelButtonBorderColor );
      }

      private async void OnRun( object sender, RoutedEventArgs e )
      {
         using CancellationTokenSource running = _running = new CancellationTokenSource();
         RunButton.IsEnabled = false;
         // Resets any error colour left from the previous run.
         MessageText.Foreground = Foreground;
         MessageText.Text = "Running diagnostics…";

         ( bool succeeded, string message ) = await _runner.RunAsync( running.Token );

         MessageText.Text = message;
         MessageText.Foreground = succeeded ? Foreground : Brush( Settings.Default.ErrorMessageForeColor );
         // Cleared before the using block disposes the source, so a later close never cancels a
         // disposed source.
         _running = null;
         RunButton.IsEnabled = true;
      }

      private void OnCancel( object sender, RoutedEventArgs e )
      {
         Close();
      }

      protected override void OnClosing( CancelEventArgs e )
      {
         _running?.Cancel();
         base.OnClosing( e );
      }

      private static SolidColorBrush Brush( System.Drawing.Color color )
      {
         // Copies alpha and each channel unchanged, turning a System.Drawing colour into a WPF
         // brush.
         return new SolidColorBrush( Color.FromArgb( color.A, color.R, color.G, color.B ) );
      }
   }
}
