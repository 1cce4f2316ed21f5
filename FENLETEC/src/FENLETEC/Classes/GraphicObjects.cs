/*
 * Holds one shared set of drawing resources for the program: a font, fixed blue and orange colors,
 * a black brush and pen, two border pens and six text alignments, all read through static
 * properties. The static constructor builds the alignments, subscribes to theme changes and
 * switches to the gray theme. After that, the dark and light border pens are rebuilt from the
 * current theme's colors each time the theme changes. The color properties stay fixed; only those
 * two pens follow the theme.
 */
using System;
using System.Drawing;

namespace FENLETEC.Classes
{
    public sealed class GraphicObjects
    {
        /// <summary>
        /// Current theme, set from the result of ChangeTheme and from the sender of each
        /// theme-changed event.
        /// </summary>
        private static FENLETEC.Classes.Themes.ThemeBase theme;

        private static Font font = new Font("Times New Roman", 8.25f, FontStyle.Regular,
            GraphicsUnit.Point, 0);

        private static Color darkBlueColor = Color.FromArgb(0, 101, 159);
        private static Color lightBlueColor = Color.FromArgb(189, 212, 238);
        private static Color orangeColor = Color.FromArgb(255, 127, 0);

        private static Color darkBlueBorderColor = Color.FromArgb(0, 67, 106);
        private static Color lightBlueBorderColor = Color.FromArgb(81, 190, 255);

        private static SolidBrush brush = new SolidBrush(Color.Black);
        private static Pen pen = new Pen(brush, 1);

        /// <summary>
        /// Start from the fixed border colors, and are replaced as soon as a theme is applied.
        /// </summary>
        private static Pen darkPen = new Pen(new SolidBrush(darkBlueBorderColor), 1);
        private static Pen lightPen = new Pen(new SolidBrush(lightBlueBorderColor), 1);

        /// <summary>
        /// Null until Initialize builds them, which the static constructor does first.
        /// </summary>
        private static StringFormat topleft = null;
        private static StringFormat middleleft = null;
        private static StringFormat middlecenter = null;
        private static StringFormat middleright = null;
        private static StringFormat topcenter = null;
        private static StringFormat topright = null;

        public static FENLETEC.Classes.Themes.ThemeBase Theme { get { return theme; } }
        public static Font Font { get { return font; } }
        public static Color DarkBlueColor { get { return darkBlueColor; } }
        public static Color LightBlueColor { get { return lightBlueColor; } }
        public static Color OrangeColor { get { return orangeColor; } }
        public static Color DarkBlueBorderColor { get { return darkBlueBorderColor; } }
        public static Color LightBlueBorderColor { get { return lightBlueBorderColor; } }
        public static SolidBrush Brush { get { return brush; } }
        public static Pen Pen { get { return pen; } }
        public static Pen DarkPen { get { return darkPen; } }
        public static Pen LightPen { get { return lightPen; } }
        public static StringFormat TopLeft { get { return topleft; } }
        public static StringFormat MiddleLeft { get { return middleleft; } }
        public static StringFormat MiddleRight { get { return middleright; } }
        public static StringFormat TopCenter { get { return topcenter; } }
        public static StringFormat MiddleCenter { get { return middlecenter; } }
        public static StringFormat TopRight { get { return topright; } }

        /// <summary>
        /// No instances: every member is static.
        /// </summary>
        private GraphicObjects() { }
        /// <summary>
        /// Order matters here. StringFormats are built first, then the handler is subscribed before
        /// the theme is changed, so the pens take the start theme from the event.
        /// </summary>
        static GraphicObjects()
        {
            Initialize();
			FENLETEC.Classes.Themes.Theme.ThemeChanged += new EventHandler(ThemeChanged);
			theme = FENLETEC.Classes.Themes.Theme.ChangeTheme(FENLETEC.Classes.Themes.Theme.ThemeType.Gray);
			// Called directly with a null sender, the theme stored on the line above is kept and
			// the pens are rebuilt from it, whether or not the change above raised the event.
			ThemeChanged(null, null);
        }

        private static void ThemeChanged(object sender, EventArgs e)
        {
            // Any other sender, null included, leaves the stored theme as it is.
            if (sender is FENLETEC.Classes.Themes.ThemeBase)
                theme = (FENLETEC.Classes.Themes.ThemeBase)sender;
            if (theme != null)
            {
                // New pen objects are assigned, so code that read DarkPen or LightPen earlier
                // still holds the old colors.
                darkPen = new Pen(new SolidBrush(theme.Dark), 1);
                lightPen = new Pen(new SolidBrush(theme.Light), 1);
            }
        }

        /// <summary>
        /// Alignment sets the horizontal placement and LineAlignment the vertical one; for example,
        /// MiddleRight is Far horizontally and Center vertically.
        /// </summary>
        public static void Initialize()
        {
            // Each format is built only while null, so calling again keeps the instances already
            // handed out.
            if (middlecenter == null)
            {
                middlecenter = new StringFormat();
                middlecenter.Alignment = StringAlignment.Center;
                middlecenter.LineAlignment = StringAlignment.Center;
            }
            if (topleft == null)
            {
                topleft = new StringFormat();
                topleft.Alignment = StringAlignment.Near;
                topleft.LineAlignment = StringAlignment.Near;
            }
            if (middleright == null)
            {
                middleright = new StringFormat();
                middleright.Alignment = StringAlignment.Far;
                middleright.LineAlignment = StringAlignment.Center;
            }
            if (middleleft == null)
            {
                middleleft = new StringFormat();
                middleleft.Alignment = StringAlignment.Near;
                middleleft.LineAlignment = StringAlignment.Center;
            }
            if (topcenter == null)
            {
                topcenter = new StringFormat();
                topcenter.Alignment = StringAlignment.Center;
                topcenter.LineAlignment = StringAlignment.Near;
            }
            if (topright == null)
            {
                topright = new StringFormat();
                topright.Alignment = StringAlignment.Far;
                topright.LineAlignment = StringAlignment.Near;
            }
        }
    }
}
