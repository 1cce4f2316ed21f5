/*
 * Builds one of two fixed dark and light colour pairs and raises the static ThemeChanged event,
 * passing the new theme as sender.
 */
using System;
using System.Drawing;

namespace FENLETEC.Classes.Themes
{
    /// <summary>
    /// Kolory motywu: ciemny dla ramek, jasny dla tła
    /// </summary>
    public class ThemeBase
    {
        Color dark;
        Color light;

        public ThemeBase(Color dark, Color light)
        {
            this.dark = dark;
            this.light = light;
        }
        public Color Dark { get { return dark; } }
        public Color Light { get { return light; } }
    }

    public static class Theme
    {
        public enum ThemeType { Gray, Blue }

        /// <summary>
        /// Po zmianie motywu; sender to nowy motyw
        /// </summary>
        public static event EventHandler ThemeChanged;

        public static ThemeBase ChangeTheme(ThemeType type)
        {
            // Any type other than Gray gives the blue pair.
            ThemeBase theme = type == ThemeType.Gray
                ? new ThemeBase(Color.FromArgb(96, 96, 96), Color.FromArgb(212, 212, 212))
                : new ThemeBase(Color.FromArgb(0, 67, 106), Color.FromArgb(81, 190, 255));
            // Handlers run synchronously before the theme is returned. When there are no
            // subscribers, nothing is raised.
            if (ThemeChanged != null) ThemeChanged(theme, EventArgs.Empty);
            return theme;
        }
    }
}
