/*
 * Hosts the tray popup in WPF. Configure stores the TrayActions, sets headers, the exit button and
 * the starting tab, and applies the theme. Apply then pushes each status snapshot into the VPN
 * control and the agent tab's fields. Button handlers forward to the stored actions and do nothing
 * before Configure. Closing only hides the window until ForceClose, which also tears down the VPN
 * control.
 */
using DraraRel.WindowsAgent.TrayIcon.Services;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace DraraRel.WindowsAgent.TrayIcon.Views
{
   /// <summary>
   /// The modern tray's popup window: the VPN tab and the agent's tab. Closing hides it; ForceClose closes it.
   /// </summary>
   internal partial class TrayMainWindow : Window
   {
      private TrayActions _actions;
      private bool _forceClose;

      public TrayMainWindow()
      {
         InitializeComponent();
      }

      public void Configure( TrayActions actions, string vpnHeaderTitle, string agentHeaderTitle, bool manualExitEnabled, bool vpnActive, bool isDarkMode )
      {
         _actions = actions;
         Vpn.Configure( actions, vpnHeaderTitle );
         // Blank titles keep the headers already set; the VPN control still receives the title as
         // given.
         if ( !string.IsNullOrWhiteSpace( vpnHeaderTitle ) )
            VpnTab.Header = vpnHeaderTitle;
         // A non-blank agent title also becomes the window title.
         if ( !string.IsNullOrWhiteSpace( agentHeaderTitle ) )
            AgentTab.Header = Title = agentHeaderTitle;
         ExitButton.Visibility = Vis( manualExitEnabled );
         // Opens on the VPN tab when the VPN is active, else on the agent tab.
         Tabs.SelectedItem = vpnActive ? VpnTab : AgentTab;
         ApplyTheme( isDarkMode );
      }

      public void Apply( TrayStatusSnapshot snapshot )
      {
         Vpn.Apply( snapshot );
         // The agent tab is collapsed while the agent is inactive.
         AgentTab.Visibility = Vis( snapshot.AgentActive );
         AgentStatusText.Text = snapshot.AgentStatusText;
         AgentVersionText.Text = snapshot.AgentVersion;
         AgentHostnameText.Text = snapshot.AgentHostname;
         AgentLastSyncText.Text = snapshot.AgentLastSync;
         AgentConnectionModeText.Text = snapshot.AgentConnectionMode;
         AgentFilteringModeText.Text = snapshot.AgentFilteringMode;
         // A null protocol shows as empty, e.g. a null protocol with override allowed gives "
         // (user override allowed)" alone.
         AgentProtocolText.Text = ( snapshot.VpnProtocol ?? string.Empty ) + ( snapshot.AllowVpnProtocolOverride ? " (user override allowed)" : string.Empty );
      }

      public void ApplyTheme( bool isDark )
      {
         Background = new SolidColorBrush( isDark ? Color.FromRgb( 0x20, 0x20, 0x20 ) : Colors.White );
         Foreground = isDark ? Brushes.White : Brushes.Black;
         // Replacing these resource entries swaps the good and bad status colours for the chosen
         // theme.
         Resources["Good"] = new SolidColorBrush( isDark ? Color.FromRgb( 0x6C, 0xCB, 0x5F ) : Color.FromRgb( 0x10, 0x7C, 0x10 ) );
         Resources["Bad"] = new SolidColorBrush( isDark ? Color.FromRgb( 0xFF, 0x99, 0xA4 ) : Color.FromRgb( 0xC5, 0x0F, 0x1F ) );
      }

      /// <summary>
      /// Shows the window in the corner of the work area beside the notification area.
      /// </summary>
      public void ShowAtTray()
      {
         Rect workArea = SystemParameters.WorkArea;
         // Places the window 8 units in from the work area's bottom-right corner, e.g. a 1920-wide
         // work area and a 360-wide window give Left 1552.
         Left = workArea.Right - Width - 8;
         Top = workArea.Bottom - Height - 8;
         Show();
         Activate();
      }

      public void ForceClose()
      {
         // Set before Close so OnClosing lets this close through instead of hiding.
         _forceClose = true;
         Vpn.Teardown();
         Close();
      }

      protected override void OnClosing( CancelEventArgs e )
      {
         if ( !_forceClose )
         {
            // Cancelling and hiding keeps the window and its state for the next ShowAtTray.
            e.Cancel = true;
            Hide();
         }
         base.OnClosing( e );
      }

      private async void OnViewLocalDomains( object sender, RoutedEventArgs e )
      {
         if ( _actions != null )
            await _actions.ViewLocalDomainsAsync();
      }

      private void OnRunDiagnostics( object sender, RoutedEventArgs e )
      {
         _actions?.RunDiagnostics();
      }

      private void OnOpenLogsFolder( object sender, RoutedEventArgs e )
      {
         _actions?.OpenLogsFolder();
      }

      private void OnExit( object sender, RoutedEventArgs e )
      {
         _actions?.Exit();
      }

      private static Visibility Vis( bool visible )
      {
         return visible ? Visibility.Visible : Visibility.Collapsed;
      }
   }
}
