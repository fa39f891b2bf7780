/*
 * Draws a world landmask that pans and zooms to centre a server pin. SetServer stores the
 * destination and calls Relayout, which derives a scale and translation from the viewport size.
 * SetView then either applies that at once or eases to it over timer ticks. Every transform change
 * goes through ApplyTransform, which also repositions the halo, pin and label chip over the
 * projected point. Viewport resizes relayout without animation, and Teardown stops the animation
 * timer.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace DraraRel.WindowsAgent.TrayIcon.Views.Tabs
{
   internal partial class WorldMap : UserControl
   {
      // World coordinate space = the equirectangular landmask's native
      // dimensions (longitude -180..180, latitude 83N..60S).
      private const double WorldW = 1280;
      private const double WorldH = 508;
      private const double LonLeft = -180;
      private const double LonRight = 180;
      private const double LatTop = 83;
      private const double LatBottom = -60;

      /// <summary>
      /// Server coordinates, or null for the whole-world view; read by Relayout and
      /// PositionOverlay.
      /// </summary>
      private ( double Lat, double Lon )? _dest;

      // Committed viewport transform, mirrored in Canvas.RenderTransform.
      private double _scale = 1;
      private double _tx;
      private double _ty;

      // Camera animation state.
      private double _fromScale;
      private double _fromTx;
      private double _fromTy;
      private double _toScale;
      private double _toTx;
      private double _toTy;
      /// <summary>
      /// One 16 ms timer reused across moves; _animT rises by 0.06 per tick, so a move takes 17
      /// ticks, about a quarter second.
      /// </summary>
      private DispatcherTimer _anim;
      private double _animT;
      /// <summary>
      /// False until the first Relayout with a nonzero viewport, so the first view snaps instead of
      /// animating from the identity transform.
      /// </summary>
      private bool _haveView;

      public WorldMap()
      {
         InitializeComponent();
         MapPath.Data = LoadWorldGeometry();
         // Resizes snap to the new fit without animating.
         Viewport.SizeChanged += ( _, __ ) => Relayout( animate: false );
      }

      // Loads the projected world landmask from the embedded
      // "world-equirect.path" resource: one WPF Path-data string in
      // geographic space (longitude -180..180 -> x 0..1280, latitude
      // 83N..60S -> y 0..508), parsed and frozen.
      private static Geometry LoadWorldGeometry()
      {
         Assembly assemblyRef = typeof( WorldMap ).Assembly;
         // Matched by suffix because manifest names carry a namespace prefix; the first match
         // wins.
         string resourceKey = Array.Find( assemblyRef.GetManifestResourceNames(), n => n.EndsWith( "world-equirect.path", StringComparison.OrdinalIgnoreCase ) );
         // A missing resource gives empty geometry, drawing no land instead of throwing.
         if ( resourceKey == null )
         {
            return Geometry.Empty;
         }
         using ( Stream pathStream = assemblyRef.GetManifestResourceStream( resourceKey ) )
         {
            if ( pathStream == null )
            {
               return Geometry.Empty;
            }
            using ( StreamReader pathReader = new StreamReader( pathStream ) )
            {
               Geometry parsedPath = (Geometry) new GeometryConverter().ConvertFromInvariantString( pathReader.ReadToEnd() );
               if ( parsedPath.CanFreeze )
               {
                  // A frozen geometry skips change tracking and can be shared.
                  parsedPath.Freeze();
               }
               return parsedPath;
            }
         }
      }

      // ------------------------------------------------------------------
      // Public surface
      // ------------------------------------------------------------------

      /// <summary>
      /// Point the map at a new server pin (or clear it) and refit. A null
      /// location falls back to the full-world view with just the caption.
      /// </summary>
      public void SetServer( ( double Lat, double Lon )? location, string label, string caption )
      {
         _dest = location;
         DestChipText.Text = label;
         Caption.Text = caption;
         Caption.Visibility = location == null ? Visibility.Visible : Visibility.Collapsed;
         Relayout( animate: true );
      }

      // ------------------------------------------------------------------
      // Projection (equirectangular world space -> canvas pixels)
      // ------------------------------------------------------------------

      private static Point Project( double lat, double lon )
      {
         // Example: lon 0 gives x 640; lat 0 gives y = 83/143*508 ≈ 294.8. Latitudes outside
         // 83N..60S fall outside 0..508.
         double x = ( ( lon - LonLeft ) / ( LonRight - LonLeft ) ) * WorldW;
         double y = ( ( LatTop - lat ) / ( LatTop - LatBottom ) ) * WorldH;
         return new Point( x, y );
      }

      private Point WorldToScreen( Point world )
      {
         try
         {
            // The real transform from World to Overlay includes any layout offset as well as the
            // render transform.
            return World.TransformToVisual( Overlay ).Transform( world );
         }
         catch ( InvalidOperationException )
         {
            // Not yet in the visual tree; fall back to the committed transform.
            return new Point( ( world.X * _scale ) + _tx, ( world.Y * _scale ) + _ty );
         }
      }

      // ------------------------------------------------------------------
      // Viewport (pan/zoom the whole world canvas)
      // ------------------------------------------------------------------

      private void Relayout( bool animate )
      {
         double w = Viewport.ActualWidth;
         double h = Viewport.ActualHeight;
         // Before layout the sizes are zero; returning avoids committing a zero scale, and the
         // SizeChanged handler relayouts later.
         if ( w <= 0 || h <= 0 )
         {
            return;
         }

         // Fits by width, so at this scale the world spans the full viewport width.
         double fitScale = w / WorldW;

         double scale;
         double tx;
         double ty;
         if ( _dest == null )
         {
            // No target: show the whole world at the fit zoom, centered.
            scale = fitScale;
            tx = 0;
            // Centred vertically; negative when the scaled world is taller than the viewport,
            // cropping top and bottom equally.
            ty = ( h - ( WorldH * scale ) ) / 2.0;
         }
         else
         {
            Point destWorld = Project( _dest.Value.Lat, _dest.Value.Lon );
            // The zoom is 4.5 times the fit scale.
            scale = Clamp( fitScale * 4.5, fitScale, fitScale * 11.0 );
            // Puts the projected server point at the viewport centre.
            tx = ( w / 2.0 ) - ( destWorld.X * scale );
            ty = ( h / 2.0 ) - ( destWorld.Y * scale );

            // Clamp so the zoomed world always fills the viewport.
            double freeX = w - ( WorldW * scale );
            double freeY = h - ( WorldH * scale );
            // Example: w=320 gives fit 0.25 and scale 1.125, a world 1440 wide with freeX -1120,
            // so tx is held in [-1120, 0] and no blank edge shows; a world narrower than the
            // viewport is centred instead.
            tx = freeX < 0 ? Clamp( tx, freeX, 0 ) : freeX / 2.0;
            ty = freeY < 0 ? Clamp( ty, freeY, 0 ) : freeY / 2.0;
         }

         // Only the very first view of the map appears unanimated.
         SetView( scale, tx, ty, animate && _haveView );
         _haveView = true;
      }

      private void SetView( double scale, double tx, double ty, bool animate )
      {
         if ( !animate )
         {
            _anim?.Stop();
            _scale = scale;
            _tx = tx;
            _ty = ty;
            ApplyTransform();
            return;
         }

         // Starts from the current values, so a new target mid-move continues from where the
         // camera is.
         _fromScale = _scale;
         _fromTx = _tx;
         _fromTy = _ty;
         _toScale = scale;
         _toTx = tx;
         _toTy = ty;
         _animT = 0;

         if ( _anim == null )
            _anim = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds( 16 ) };
         _anim.Tick -= OnAnimTick;
         _anim.Tick += OnAnimTick;
         _anim.Start();
      }

      private void OnAnimTick( object sender, EventArgs e )
      {
         _animT = Math.Min( 1.0, _animT + 0.06 );
         // Fast start, slow finish; at t=0.5, k is 0.875.
         double k = 1.0 - Math.Pow( 1.0 - _animT, 3.0 ); // ease-out cubic
         _scale = _fromScale + ( ( _toScale - _fromScale ) * k );
         _tx = _fromTx + ( ( _toTx - _fromTx ) * k );
         _ty = _fromTy + ( ( _toTy - _fromTy ) * k );
         ApplyTransform();
         if ( _animT >= 1.0 )
            _anim.Stop();
      }

      public void Teardown()
      {
         _anim?.Stop();
      }

      private void ApplyTransform()
      {
         // A uniform scale then a translation: screen = world*scale + (tx, ty), the same formula
         // as WorldToScreen's fallback.
         World.RenderTransform = new MatrixTransform( new Matrix( _scale, 0, 0, _scale, _tx, _ty ) );
         PositionOverlay();
      }

      // Places the halo, the pin and its label over the projected server point; hides them without one.
      private void PositionOverlay()
      {
         Visibility visibility = _dest == null ? Visibility.Collapsed : Visibility.Visible;
         DestHalo.Visibility = DestPin.Visibility = DestChip.Visibility = visibility;
         if ( _dest == null )
            return;

         Point screen = WorldToScreen( Project( _dest.Value.Lat, _dest.Value.Lon ) );
         Place( DestHalo, screen, DestHalo.Width );
         Place( DestPin, screen, DestPin.Width );
         // Measuring with unbounded space gives the chip's natural size before layout, which is
         // needed to centre it above the pin.
         DestChip.Measure( new Size( double.PositiveInfinity, double.PositiveInfinity ) );
         Canvas.SetLeft( DestChip, screen.X - ( DestChip.DesiredSize.Width / 2.0 ) );
         // The chip sits above the halo's top edge with a 2 px gap.
         Canvas.SetTop( DestChip, screen.Y - ( DestHalo.Height / 2.0 ) - DestChip.DesiredSize.Height - 2 );
      }

      private static void Place( FrameworkElement el, Point screen, double size )
      {
         // Centres an element of the given size on the point.
         Canvas.SetLeft( el, screen.X - ( size / 2.0 ) );
         Canvas.SetTop( el, screen.Y - ( size / 2.0 ) );
      }

      private static double Clamp( double value, double min, double max )
      {
         return value < min ? min : value > max ? max : value;
      }
   }
}
