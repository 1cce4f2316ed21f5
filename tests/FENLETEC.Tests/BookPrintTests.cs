/*
 * Checks the register print layer on a 400×300 bitmap. A row of cells printed into too short an
 * area is reported as not whole, and it keeps a character count for each cell. A second Print call
 * then resumes each cell where the first one stopped. A page header is drawn and measured. The
 * second test checks that the shared pens take their colours from the active theme.
 */
using System.Drawing;
using System.Linq;
using FENLETEC.Classes;
using FENLETEC.Classes.Themes;
using Xunit;

namespace FENLETEC.Tests
{
    public class BookPrintTests
    {
        /// <summary>
        /// Exposes the character count that each cell's printed record keeps between Print calls,
        /// which is what lets the second call resume.
        /// </summary>
        class Wpis : StringContent
        {
            public long Wydrukowano(int i) { return printed[i].Characters; }
        }

        [Fact]
        public void ACellThatDoesNotFitGoesOnWhereThePageStopped()
        {
            Bitmap bmp = new Bitmap(400, 300);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            // 150 five-letter words joined by spaces give 899 characters, far more than a 200-wide
            // cell can show in a height of 60.
            string dlugi = string.Join(" ", Enumerable.Repeat("słowo", 150));
            Wpis w = new Wpis();
            w.widths.AddRange(new[] { 40, 60, 200 });
            w.strings.Add(new StringContentData("1."));
            w.strings.Add(new StringContentData(true));
            w.strings.Add(new StringContentData(dlugi, GraphicObjects.TopLeft));

            Assert.False(w.Print(g, 0, 0, 300, 60, true, true).IsWhole);
            int n = (int)w.Wydrukowano(2);
            Assert.InRange(n, 6, dlugi.Length - 1);
            // The page stops after a whole word.
            Assert.Equal(' ', dlugi[n]);
            // Printing lower on the page with ample height finishes the long cell. The
            // two-character first cell was already whole and stays at 2.
            PrintData dalej = w.Print(g, 0, 100, 300, 2000, true, false);
            Assert.True(dalej.IsWhole);
            Assert.Equal(dlugi.Length, w.Wydrukowano(2));
            Assert.Equal(2, w.Wydrukowano(0));

            PageSettingsEx strona = new PageSettingsEx(20, 5, 20, 5, "Strona #", "- # -");
            Assert.Equal(20, strona.DrawHeader(g, 0, 270, 400, 3, true, true).Height);
            // The header text lands somewhere in the middle band of the row at y 280, so at least
            // one pixel there is no longer white.
            Assert.Contains(Enumerable.Range(150, 100), x => bmp.GetPixel(x, 280).ToArgb() != Color.White.ToArgb());
        }

        [Fact]
        public void PensFollowTheTheme()
        {
            GraphicObjects.Initialize();
            Theme.ChangeTheme(Theme.ThemeType.Blue);
            // Without ToArgb this compares whole Color values, so the pen must hold the theme's
            // very Color, name included, not just the same ARGB.
            Assert.Equal(GraphicObjects.Theme.Dark, GraphicObjects.DarkPen.Color);
            Assert.Equal(GraphicObjects.DarkBlueBorderColor.ToArgb(), GraphicObjects.DarkPen.Color.ToArgb());
            Theme.ChangeTheme(Theme.ThemeType.Gray);
            Assert.Equal(GraphicObjects.Theme.Light.ToArgb(), GraphicObjects.LightPen.Color.ToArgb());
            Assert.NotEqual(GraphicObjects.LightBlueBorderColor.ToArgb(), GraphicObjects.LightPen.Color.ToArgb());
        }
    }
}
