/*
 * Renders the VPN tab from status snapshots and passes user actions (connect, disconnect, protocol
 * switch) to a TrayActions object. Configure supplies that object, and Apply is then called with
 * each snapshot. Apply stores the snapshot as _last and drives the protocol row, the map, the
 * buttons and the connected-time counter. A button click sets a pending flag and redraws from
 * _last so the busy button shows at once. The flag clears when a later snapshot reaches the
 * matching state or when a 25-second timer fires, and Teardown stops both timers and the map
 * animation.
 */
using DraraRel.Configuration.Enums;
using DraraRel.WindowsAgent.TrayIcon.Services;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace DraraRel.WindowsAgent.TrayIcon.Views.Tabs
{
   internal partial class VpnView : UserControl
   {
      /// <summary>
      /// Null until Configure runs; the protocol, connect and disconnect handlers then skip the
      /// agent call.
      /// </summary>
      private TrayActions _actions;
      /// <summary>
      /// Most recent snapshot, reused by the click and timeout handlers to redraw the buttons
      /// without waiting for a new status.
      /// </summary>
      private TrayStatusSnapshot _last;
      /// <summary>
      /// Set by a button click and cleared by ApplyButtons once a snapshot catches up, or by the
      /// action timeout.
      /// </summary>
      private bool _pendingConnect;
      private bool _pendingDisconnect;
      private DispatcherTimer _actionTimeout;
      /// <summary>
      /// Local UTC time when a "Connected" status was first seen, so the counter measures from that
      /// moment rather than from any agent-side connect time.
      /// </summary>
      private DateTimeOffset? _connectedSince;
      private DispatcherTimer _durationTimer;
      /// <summary>
      /// Set while ApplyProtocol changes the combo from code, so showing the agent's current
      /// protocol does not send a switch request back.
      /// </summary>
      private bool _suppressProtocolChange;

      public VpnView()
      {
         InitializeComponent();
         // Computed once at construction and not refreshed afterwards.
         TimezoneText.Text = FormatTimezone();
      }

      public void Configure( TrayActions actions, string vpnHeaderTitle )
      {
         _actions = actions;
         if ( !string.IsNullOrWhiteSpace( vpnHeaderTitle ) )
         {
            HeaderTitle.Text = vpnHeaderTitle;
            // Only for a non-blank title; otherwise the header and hint keep their XAML text.
            DisabledHint.Text = "Enable " + vpnHeaderTitle + " in your policy to secure this device.";
         }
      }

      public void Apply( TrayStatusSnapshot snapshot )
      {
         _last = snapshot;
         ActivePanel.Visibility = Vis( snapshot.VpnActive );
         DisabledPanel.Visibility = Vis( !snapshot.VpnActive );
         StatusPill.Visibility = Vis( snapshot.VpnActive );
         ButtonBar.Visibility = Vis( snapshot.VpnActive );

         if ( !snapshot.VpnActive )
         {
            // Reset per-session state so a later reconnect re-anchors a new
            // local start time instead of showing the stale elapsed value.
            _connectedSince = null;
            StopDurationTimer();
            return;
         }

         HeaderStatusText.Text = snapshot.VpnStatusText;
         // Any severity other than Good or Bad shows white; a missing theme brush falls back to
         // gray inside Brush.
         StatusDot.Fill = snapshot.VpnSeverity == VpnStatusSeverity.Good
             ? Brush( "Good" )
             : snapshot.VpnSeverity == VpnStatusSeverity.Bad ? Brush( "Bad" ) : Brushes.White;

         RegionText.Text = snapshot.VpnRegionLabel;
         ApplyProtocol( snapshot );
         ServerIpRow.Visibility = Vis( !string.IsNullOrWhiteSpace( snapshot.ServerIp ) );
         ServerIpText.Text = snapshot.ServerIp ?? string.Empty;
         DataRow.Visibility = Vis( snapshot.HasVpnTraffic );
         if ( snapshot.HasVpnTraffic )
            DataText.Text = "↑ " + TrayStatusFormatting.FormatBytes( snapshot.VpnBytesSent ?? 0 ) + "   ↓ " + TrayStatusFormatting.FormatBytes( snapshot.VpnBytesReceived ?? 0 );

         ApplyMap( snapshot );
         ApplyButtons( snapshot );
         ApplyDuration( snapshot );
      }

      private void ApplyProtocol( TrayStatusSnapshot s )
      {
         ProtocolRow.Visibility = Vis( !string.IsNullOrWhiteSpace( s.VpnProtocol ) );

         // Live OpenVPN/WireGuard choice when the agent allows the switch;
         // otherwise a read-only value.
         bool choice = s.AllowVpnProtocolOverride && !string.IsNullOrWhiteSpace( s.VpnProtocol );
         ProtocolText.Visibility = Vis( !choice );
         ProtocolCombo.Visibility = Vis( choice );
         if ( choice )
         {
            _suppressProtocolChange = true;
            // Only the exact string "WireGuard" selects index 1; any other value selects index 0,
            // the OpenVPN entry.
            ProtocolCombo.SelectedIndex = ( s.VpnProtocol == "WireGuard" ) ? 1 : 0;
            _suppressProtocolChange = false;
         }
         else
         {
            ProtocolText.Text = s.VpnProtocol ?? string.Empty;
         }
      }

      private void OnProtocolChanged( object sender, SelectionChangedEventArgs e )
      {
         if ( _suppressProtocolChange || _actions == null )
            return;

         // The index mapping must match ApplyProtocol's.
         TransportProtocol chosen = ( ProtocolCombo.SelectedIndex == 1 )
             ? TransportProtocol.WireGuard
             : TransportProtocol.OpenVpn;
         // Not awaited and the combo is not reverted here; the next snapshot's ApplyProtocol shows
         // whatever protocol the agent reports.
         _actions.SetTransportProtocolAsync( chosen );
      }

      private void ApplyMap( TrayStatusSnapshot s )
      {
         ( double Lat, double Lon )? location = s.HasServerLocation ? ( s.ServerLatitude.Value, s.ServerLongitude.Value ) : (( double Lat, double Lon )?)null;
         // The caption is shown only without a location: "Connecting…" during a transition,
         // "Server location unavailable" when connected without coordinates, otherwise "Not
         // connected".
         string caption = s.VpnTransitioning
             ? "Connecting…"
             : s.VpnStatusText == "Connected" ? "Server location unavailable" : "Not connected";
         // The label prefers the server name, then the country, then "Server".
         Map.SetServer( location, s.ServerName ?? s.ServerCountry ?? "Server", caption );
      }

      private void ApplyButtons( TrayStatusSnapshot s )
      {
         // Example: clicking Connect while disconnected, the next non-transitioning snapshot still
         // reads Disconnected, so _pendingConnect stays true and the busy button remains until the
         // status changes or the timeout fires.
         bool connected = s.VpnStatusText == "Connected";

         // A pending click reads "in transition" until the real status flips.
         if ( s.VpnTransitioning )
            _pendingConnect = _pendingDisconnect = false;
         else if ( connected )
            _pendingConnect = false;
         else
            _pendingDisconnect = false;
         // The timeout is only needed while a flag is still pending.
         if ( !_pendingConnect && !_pendingDisconnect )
            StopActionTimeout();

         bool busy = _pendingConnect || _pendingDisconnect || s.VpnTransitioning;
         ConnectButton.Visibility = Vis( s.ShowVpnConnect && !busy );
         DisconnectButton.Visibility = Vis( s.ShowVpnDisconnect && !busy );
         BusyButton.Visibility = Vis( busy );
         // "Disconnecting…" for a pending disconnect or an agent-reported "Disconnecting"; every
         // other busy state reads "Connecting…".
         BusyButton.Content = _pendingDisconnect || s.VpnStatusText == "Disconnecting" ? "Disconnecting…" : "Connecting…";
      }

      private void ApplyDuration( TrayStatusSnapshot s )
      {
         if ( s.VpnStatusText == "Connected" )
         {
            // Anchored once per connected session; later snapshots keep it so the counter keeps
            // running.
            if ( !_connectedSince.HasValue )
               _connectedSince = DateTimeOffset.UtcNow;
            ConnectedForRow.Visibility = Visibility.Visible;
            UpdateDurationText();
            StartDurationTimer();
         }
         else
         {
            _connectedSince = null;
            ConnectedForRow.Visibility = Visibility.Collapsed;
            StopDurationTimer();
         }
      }

      private void UpdateDurationText()
      {
         if ( !_connectedSince.HasValue )
            return;
         TimeSpan elapsed = DateTimeOffset.UtcNow - _connectedSince.Value;
         // Example: 3725 s gives TotalHours 1.03 and "1:02:05"; 125 s gives "02:05". Hours are not
         // wrapped at 24.
         ConnectedForText.Text = elapsed.TotalHours >= 1
             ? $"{(int)elapsed.TotalHours}:{elapsed.Minutes:00}:{elapsed.Seconds:00}"
             : $"{elapsed.Minutes:00}:{elapsed.Seconds:00}";
      }

      private void StartDurationTimer()
      {
         if ( _durationTimer == null )
            _durationTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds( 1 ) };
         // Removing before adding keeps one handler, since this runs on every connected snapshot.
         _durationTimer.Tick -= OnDurationTick;
         _durationTimer.Tick += OnDurationTick;
         if ( !_durationTimer.IsEnabled )
            _durationTimer.Start();
      }

      private void OnDurationTick( object sender, EventArgs e )
      {
         UpdateDurationText();
      }

      private void StopDurationTimer()
      {
         _durationTimer?.Stop();
      }

      private static string FormatTimezone()
      {
         TimeSpan offset = DateTimeOffset.Now.Offset;
         string sign = offset < TimeSpan.Zero ? "-" : "+";
         // Offset parts share one sign, so Abs keeps the digits positive; an offset of -3:30 gives
         // "UTC-03:30".
         return $"UTC{sign}{Math.Abs( offset.Hours ):00}:{Math.Abs( offset.Minutes ):00}";
      }

      private Brush Brush( string key )
      {
         // Theme lookup; gray when the key is missing or the resource is not a Brush.
         return TryFindResource( key ) as Brush ?? Brushes.Gray;
      }

      private async void OnConnect( object sender, RoutedEventArgs e )
      {
         // Flag and redraw before awaiting so the busy button appears immediately.
         _pendingConnect = true;
         if ( _last != null ) ApplyButtons( _last );
         // If the status never changes, OnActionTimeout re-enables the buttons after 25 s.
         StartActionTimeout();
         if ( _actions != null )
            await _actions.ConnectVpnAsync();
      }

      private async void OnDisconnect( object sender, RoutedEventArgs e )
      {
         _pendingDisconnect = true;
         if ( _last != null ) ApplyButtons( _last );
         StartActionTimeout();
         if ( _actions != null )
            await _actions.DisconnectVpnAsync();
      }

      private void StartActionTimeout()
      {
         if ( _actionTimeout == null )
            _actionTimeout = new DispatcherTimer { Interval = TimeSpan.FromSeconds( 25 ) };
         // Stop then Start restarts the full interval on repeat clicks.
         _actionTimeout.Stop();
         _actionTimeout.Tick -= OnActionTimeout;
         _actionTimeout.Tick += OnActionTimeout;
         _actionTimeout.Start();
      }

      private void OnActionTimeout( object sender, EventArgs e )
      {
         StopActionTimeout();
         // Drops the pending action and redraws from the last snapshot.
         _pendingConnect = _pendingDisconnect = false;
         if ( _last != null ) ApplyButtons( _last );
      }

      private void StopActionTimeout()
      {
         _actionTimeout?.Stop();
      }

      /// <summary>
      /// Call when the view is discarded so no timer keeps ticking.
      /// </summary>
      public void Teardown()
      {
         StopDurationTimer();
         StopActionTimeout();
         Map.Teardown();
      }

      private static Visibility Vis( bool visible )
      {
         return visible ? Visibility.Visible : Visibility.Collapsed;
      }
   }
}
