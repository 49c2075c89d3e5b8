/*
 * Shows a borderless, always-on-top splash window drawn as a layered window, so the image's own
 * alpha channel controls transparency pixel by pixel. CreateParams adds the layered style. On
 * load, the image passed to the constructor becomes the background and is pushed to the screen
 * through UpdateFormDisplay, and OnPaint pushes it again. UpdateFormDisplay converts the image to
 * a GDI bitmap in a memory DC, blends it onto the window at its current position, then releases
 * each GDI object. Exceptions in each method are swallowed and only break into an attached
 * debugger.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace AlvoZo.UI.Forms
{
    public class SplashForm : Form
    {
        private readonly Image _image;

        private IContainer components;

        public SplashForm( Image image )
        {
            try
            {
                InitializeComponent();
                _image = image;
            }
            catch( Exception )
            {
                if( Debugger.IsAttached ) {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// UpdateLayeredWindow requires a window with the layered extended style, so the style is
        /// added before the window handle is created.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get {
                System.Windows.Forms.CreateParams createParams = base.CreateParams;
                // WS_EX_LAYERED
                createParams.ExStyle |= 0x00080000;
                return createParams;
            }
        }

        public void UpdateFormDisplay( Image backgroundImage )
        {
            try
            {
                IntPtr screenDc = API.GetDC( IntPtr.Zero );
                IntPtr mem = API.CreateCompatibleDC( screenDc );
                IntPtr hBitmap = IntPtr.Zero;
                IntPtr replacedhBitmap = IntPtr.Zero;
                var backgroundBitmap = new Bitmap(backgroundImage);
                // The zero ARGB background keeps transparent pixels fully transparent in the GDI
                // bitmap.
                hBitmap = backgroundBitmap.GetHbitmap( Color.FromArgb( 0 ) );
                // SelectObject returns the bitmap it replaced, which is kept so it can be selected
                // back before hBitmap is deleted.
                replacedhBitmap = API.SelectObject( mem, hBitmap );

                Size drawingSize = backgroundBitmap.Size;
                Point sourcePos = new Point(0, 0);
                // Passing the current Left and Top keeps the window where it is while its contents
                // are replaced.
                Point windowPos = new Point(Left, Top);

                API.BLENDFUNCTION blend;
                blend.BlendOp = API.AC_SRC_OVER;
                blend.BlendFlags = 0;
                // A constant alpha of 255 with AC_SRC_ALPHA uses each pixel's own alpha unchanged.
                blend.SourceConstantAlpha = 255;
                blend.AlphaFormat = API.AC_SRC_ALPHA;
                API.UpdateLayeredWindow( Handle, screenDc, ref windowPos, ref drawingSize, mem, ref sourcePos, 0, ref blend, API.ULW_ALPHA );

                // Release GDI resources
                backgroundBitmap.Dispose();
                API.ReleaseDC( IntPtr.Zero, screenDc );

                // The original bitmap is selected back into the memory DC first, so hBitmap is no
                // longer selected into it when it is deleted.
                if( hBitmap != IntPtr.Zero ) {
                    API.SelectObject( mem, replacedhBitmap );
                    API.DeleteObject( hBitmap );
                }
                API.DeleteDC( mem );
            }
            catch( Exception )
            {
                if( Debugger.IsAttached ) {
                    Debugger.Break();
                }
            }
        }

        private void OnFormLoad( object sender, EventArgs e )
        {
            try
            {
                // Update form display
                BackgroundImage = _image;
                // The display is updated before Activate and TopMost, so the window comes forward
                // with its image already drawn.
                UpdateFormDisplay( BackgroundImage );

                // Make form visible on top
                Activate();
                BringToFront();
                TopMost = true;
            }
            catch( Exception )
            {
                if( Debugger.IsAttached ) {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// The base class is not called, so the window's look comes only from UpdateLayeredWindow.
        /// </summary>
        protected override void OnPaint( PaintEventArgs e )
        {
            try
            {
                // Update form display
                UpdateFormDisplay( BackgroundImage );
            }
            catch( Exception )
            {
                if( Debugger.IsAttached ) {
                    Debugger.Break();
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            try
            {
                if( disposing && ( components != null ) ) {
                    components.Dispose();
                }

                base.Dispose( disposing );

            }
            catch( Exception )
            {
                if( Debugger.IsAttached ) {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Sets a 907 by 455 borderless, centred window with no taskbar entry. The resource image
        /// set here is replaced on load by the image from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            // Set form style
            BackgroundImage = Properties.Resources.imgSplash;
            ClientSize = new Size( 907, 455 );
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SplashForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Load += OnFormLoad;

            ResumeLayout( false );
        }
    }
}
