/*
 * A WinForms panel that paints its own background as one filled shape, with optional rounded
 * corners, a two-colour linear gradient and a border. The appearance properties store their values
 * either in fields or in a shared ColorState object, and each setter repaints only in design mode.
 * On paint, OnPaintBackground asks CreateBorderPath for the outline, which clamps the corner
 * radius through GetEffectiveRadius. It then fills that outline and draws the border that
 * BorderType selects. The static members at the end are small standalone helpers that the painting
 * code does not call.
 */
namespace Utilities
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(Panel))]
    public class RoundedPanel : Panel
    {
        /// <summary>
        /// First colour of the fill, and the only fill colour when Gradient is None.
        /// </summary>
        private Color primaryColor;
        private GradientDirection gradient;
        private BorderStyle borderType;
        /// <summary>
        /// Holds the secondary colour, border colour, border width (Index), corner radius (Total)
        /// and corner style (Handler). The constructor creates it before anything else, because
        /// every property backed by it dereferences it.
        /// </summary>
        private ControlStyler2.ColorState colorState;

        [Description("The primary background color used to display text and graphics in the control."), DefaultValue(typeof(Color), "Window"), Category("Appearance")]
        public Color PrimaryColor
        {
            get
            {
                return this.primaryColor;
            }
            set
            {
                this.primaryColor = value;
                // At run time a change here does not repaint by itself; it appears on the next
                // paint, for example after a resize, since ResizeRedraw is on.
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "Window"), Description("The secondary background color used to paint the control."), Category("Appearance")]
        public Color SecondaryColor
        {
            get
            {
                return this.colorState.BackgroundColor;
            }
            set
            {
                this.colorState.BackgroundColor = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [Description("The gradient direction used to paint the control."), DefaultValue(typeof(GradientDirection), "None"), Category("Appearance")]
        public GradientDirection Gradient
        {
            get
            {
                return this.gradient;
            }
            set
            {
                this.gradient = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(BorderStyle), "None"), Description("The border style used to paint the control."), Category("Appearance")]
        public BorderStyle BorderType
        {
            get
            {
                return this.borderType;
            }
            set
            {
                this.borderType = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [DefaultValue(typeof(Color), "WindowFrame"), Description("The border color used to paint the control."), Category("Appearance")]
        public Color BorderColor
        {
            get
            {
                return this.colorState.BorderColor;
            }
            set
            {
                this.colorState.BorderColor = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [Category("Appearance"), DefaultValue(typeof(int), "1"), Description("The width of the border used to paint the control.")]
        public int BorderWidth
        {
            get
            {
                // Also used by CreateBorderPath as the pen width and to inset the outline.
                return this.colorState.Index;
            }
            set
            {
                this.colorState.Index = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [Category("Appearance"), DefaultValue(typeof(int), "0"), Description("The radius of the curve used to paint the corners of the control.")]
        public int CornerRadius
        {
            get
            {
                // This is the requested radius; it is clamped only at paint time by
                // GetEffectiveRadius, so the stored value can exceed what is drawn.
                return this.colorState.Total;
            }
            set
            {
                this.colorState.Total = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        [Category("Appearance"), DefaultValue(typeof(CornerStyle), "All"), Description("The style of the curves to be drawn on the control.")]
        public CornerStyle CurveStyle
        {
            get
            {
                // Flags that choose which corners get an arc; None disables rounding entirely.
                return this.colorState.Handler;
            }
            set
            {
                this.colorState.Handler = value;
                if (base.DesignMode)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns 0 when CurveStyle is None; otherwise returns the requested radius capped at half
        /// the width, then at half the height. Example: radius 30 on a 40x100 client area gives
        /// 40/2 = 20, and 100/2 = 50 leaves it at 20.
        /// </summary>
        private int GetEffectiveRadius()
        {
            int radius = 0;
            if (this.colorState.Handler != CornerStyle.None)
            {
                radius = this.colorState.Total;
                if (radius > this.ClientRectangle.Width / 2)
                {
                    radius = FloorToInt(this.ClientRectangle.Width / 2);
                }
                if (radius > this.ClientRectangle.Height / 2)
                {
                    radius = FloorToInt(this.ClientRectangle.Height / 2);
                }
            }
            return radius;
        }

        public RoundedPanel()
        {
            // CornerRadius is not assigned here, so it keeps the value ColorState starts with.
            this.colorState = new ControlStyler2.ColorState();
            this.primaryColor = HoverToolBar.GetColor(199, 213);
            Color color = HoverToolBar.GetColor(673, 691);
            this.colorState.BackgroundColor = color;
            this.gradient = GradientDirection.None;
            Color color2 = CultureScope.GetBorderColor(888, '\u0331');
            this.colorState.BorderColor = color2;
            int num = 1;
            this.colorState.Index = num;
            CornerStyle f = CornerStyle.All;
            this.colorState.Handler = f;
            // Styles are set before InitializeComponent so that the BackColor assignment there
            // runs with SupportsTransparentBackColor already enabled.
            this.InitializeStyles();
            this.InitializeComponent();
        }

        private void InitializeStyles()
        {
            // UserPaint makes the control draw itself through OnPaintBackground, and DoubleBuffer
            // reduces flicker. ResizeRedraw repaints on every size change so the corners follow
            // the new bounds. SupportsTransparentBackColor lets BackColor take an alpha below 255,
            // which WinForms otherwise rejects.
            base.SetStyle(ControlStyles.DoubleBuffer, true);
            base.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
            base.SetStyle(ControlStyles.ResizeRedraw, true);
            base.SetStyle(ControlStyles.UserPaint, true);
            base.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.BackColor = ConstraintBuilder.DecodeHelpers.GetTransparentColor('\u022E', '\u021B');
            this.BorderType = BorderStyle.None;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The base call paints BackColor first, so anything outside the rounded shape shows that
        /// colour.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            GraphicsPath path = this.CreateBorderPath();
            Rectangle rect = this.ClientRectangle;
            // LinearGradientBrush throws on a zero-width or zero-height rectangle, so an empty
            // size is bumped to 1.
            if (this.ClientRectangle.Width == 0)
            {
                rect.Width = rect.Width + 1;
            }
            if (this.ClientRectangle.Height == 0)
            {
                rect.Height = rect.Height + 1;
            }
            Brush brush;
            // The GradientDirection value is cast straight to LinearGradientMode, so its non-None
            // values must share that enum's numbering.
            if (this.gradient != GradientDirection.None)
            {
                brush = new LinearGradientBrush(rect, this.primaryColor, this.colorState.BackgroundColor, (LinearGradientMode) this.gradient);
            }
            else
            {
                // With both colours equal, the gradient brush yields a solid fill.
                brush = new LinearGradientBrush(rect, this.primaryColor, this.primaryColor, LinearGradientMode.Vertical);
            }
            e.Graphics.FillPath(brush, path);
            brush.Dispose();
            // FixedSingle strokes the same outline that was filled. Fixed3D ignores the outline
            // and draws bevel lines on the client rectangle. Any other style draws no border.
            if (this.borderType == BorderStyle.FixedSingle)
            {
                Pen pen = new Pen(this.colorState.BorderColor, (float) this.colorState.Index);
                e.Graphics.DrawPath(pen, path);
                pen.Dispose();
            }
            else if (this.borderType == BorderStyle.Fixed3D)
            {
                DrawBorderEdges(e.Graphics, this.ClientRectangle);
            }
            // CreateBorderPath hands a new path to the caller, which must dispose it.
            path.Dispose();
        }

        /// <summary>
        /// Fixed3D always gets the plain client rectangle. Otherwise offset starts at -1, so with
        /// no rounding Inflate grows the rectangle by one pixel on each side. For FixedSingle wider
        /// than 1, offset becomes half the width and pulls the outline inward. Example: width 5
        /// gives 5/2 = 2, shrinking it by 2 on each side.
        /// </summary>
        protected GraphicsPath CreateBorderPath()
        {
            GraphicsPath path = new GraphicsPath();
            if (this.borderType == BorderStyle.Fixed3D)
            {
                path.AddRectangle(this.ClientRectangle);
                return path;
            }
            try
            {
                int radius = 0;
                Rectangle bounds = this.ClientRectangle;
                int offset = -1;
                if (this.borderType == BorderStyle.FixedSingle)
                {
                    if (this.colorState.Index > 1)
                    {
                        offset = FloorToInt(this.BorderWidth / 2);
                    }
                    radius = this.GetEffectiveRadius();
                }
                else if (this.borderType == BorderStyle.None)
                {
                    radius = this.GetEffectiveRadius();
                }
                if (radius == 0)
                {
                    path.AddRectangle(Rectangle.Inflate(bounds, -offset, -offset));
                }
                else
                {
                    // Example: a 100x50 client area with offset -1 gives right 100 and bottom 50.
                    // With radius 10, the top-right arc's box is (80, -1, 20, 20).
                    int right = bounds.Width - 1 - offset;
                    int bottom = bounds.Height - 1 - offset;
                    // A corner whose flag is clear gets a 1-pixel box, which makes it effectively
                    // square. The arcs run clockwise from the top right, and CloseFigure joins the
                    // last one back to the first.
                    int size = ((this.colorState.Handler & CornerStyle.TopRight) != 0) ? radius * 2 : 1;
                    path.AddArc(right - size, offset, size, size, 270f, 90f);
                    size = ((this.colorState.Handler & CornerStyle.BottomRight) != 0) ? radius * 2 : 1;
                    path.AddArc(right - size, bottom - size, size, size, 0f, 90f);
                    size = ((this.colorState.Handler & CornerStyle.BottomLeft) != 0) ? radius * 2 : 1;
                    path.AddArc(offset, bottom - size, size, size, 90f, 90f);
                    size = ((this.colorState.Handler & CornerStyle.TopLeft) != 0) ? radius * 2 : 1;
                    path.AddArc(offset, offset, size, size, 180f, 90f);
                    path.CloseFigure();
                }
            }
            catch (Exception)
            {
                // If any step above throws, the whole client rectangle is added instead.
                path.AddRectangle(this.ClientRectangle);
            }
            return path;
        }

        /// <summary>
        /// Sets the caller's Graphics to non-antialiased mode, so the one-pixel lines stay crisp.
        /// The first four lines draw the outer and inner top and left edges with pens from helper
        /// calls. The last four use the system light pens for the bottom and right edges. Width and
        /// Height are used as coordinates, so the edges line up only when rect starts at 0,0, as
        /// ClientRectangle does.
        /// </summary>
        public static void DrawBorderEdges(Graphics g, Rectangle rect)
        {
            g.SmoothingMode = SmoothingMode.Default;
            g.DrawLine(PreferencesPanel2.N(524, 546), rect.X, rect.Y, rect.Width - 1, rect.Y);
            g.DrawLine(PreferencesPanel2.N(830, 784), rect.X, rect.Y, rect.X, rect.Height - 1);
            g.DrawLine(PenFactory.i('\u015E', 281), rect.X + 1, rect.Y + 1, rect.Width - 1, rect.Y + 1);
            g.DrawLine(PenFactory.i('\u01CD', 394), rect.X + 1, rect.Y + 1, rect.X + 1, rect.Height - 1);
            g.DrawLine(SystemPens.ControlLight, rect.X + 1, rect.Height - 2, rect.Width - 2, rect.Height - 2);
            g.DrawLine(SystemPens.ControlLight, rect.Width - 2, rect.Y + 1, rect.Width - 2, rect.Height - 2);
            g.DrawLine(SystemPens.ControlLightLight, rect.X, rect.Height - 1, rect.Width - 1, rect.Height - 1);
            g.DrawLine(SystemPens.ControlLightLight, rect.Width - 1, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        /// <summary>
        /// Floors by way of a decimal parsed from the double's text. Example: 12.7 becomes "12.7",
        /// then 12. A negative value such as -2.5 floors to -3.
        /// </summary>
        public static int FloorToInt(double size) => 
            decimal.ToInt32(decimal.Floor(decimal.Parse(size.ToString())));

        internal static void SetDialogResult<T0>(T0 form, DialogResult result, int key1, int key2) where T0 : Form
        {
            // Forwards to PageResults.SetDialogResult, narrowing key1 to char and key2 to short.
            PageResults.SetDialogResult<T0>(form, result, (char)key1, (short)key2);
        }

        internal static char GetCharAt<T0>(T0 text, int index, int key1, int key2) where T0 : class
        {
            // Casts text to string, so a non-string argument throws InvalidCastException and an
            // index outside the string throws IndexOutOfRangeException.
            return ((string)(object)text)[index];
        }

        internal static string FormatText<T0, T1, T2>(T0 format, object arg0, T2 arg1, int key1, int key2) where T0 : class
        {
            // Casts format to string and formats it with the two arguments in positions {0} and
            // {1}.
            return string.Format((string)(object)format, arg0, arg1);
        }

        internal static int GetPointX(ref Point point, int key1, char key2)
        {
            // Only reads X; the point passed by reference is left unchanged.
            return point.X;
        }

        internal static void ConfigureTextBox<T0>(T0 textBox, bool readOnly, int key1, int key2) where T0 : TextBoxBase
        {
            // Sets ReadOnly on any TextBoxBase, such as a TextBox or RichTextBox.
            textBox.ReadOnly = readOnly;
        }
    }
}
