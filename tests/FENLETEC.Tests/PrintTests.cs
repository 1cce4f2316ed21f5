/*
 * Exercises the ELNEDOR.PrintLib layout tree: PrintSquare sizing, placement, text binding and
 * painting, and page margins. It also covers PrintDoc spreading bound table rows over pages,
 * either through GeneratePage or by printing to a PostScript file whose page bounding boxes are
 * read back. A/B sheets pair the rows of two tables on alternating pages. Each dialog test starts
 * a WinForms Timer before a modal call; its ticks run on the UI thread inside the modal loop and
 * close or accept the topmost form, so the call returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using ELNEDOR.PrintLib;
using Xunit;

namespace FENLETEC.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// g is passed to SzablonBilansTest and GeneratePage; nothing drawn on it is checked.
        /// </summary>
        static Graphics g = Graphics.FromImage(new Bitmap(10, 10));

        /// <summary>
        /// Samples every second pixel both ways and stops at the first one that is not white; a
        /// 200x200 clone means 10,000 samples at most.
        /// </summary>
        static bool Narysowano(Bitmap b)
        {
            for (int x = 0; x < b.Width; x += 2)
                for (int y = 0; y < b.Height; y += 2)
                    if (b.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) return true;
            return false;
        }

        /// <summary>
        /// Prints through PrintDoc.Print() on the default printer (the CUPS queue of .ci/printer.sh): Mono writes the
        /// job's PostScript into PrintFileName and hands it to CUPS. Gives each page's bounding box of what was drawn.
        /// </summary>
        static List<int[]> Drukuj(PrintDoc doc)
        {
            string plik = Path.GetTempFileName();
            doc.PrinterSettings.PrintToFile = true;
            doc.PrinterSettings.PrintFileName = plik;
            doc.Print();
            List<int[]> strony = new List<int[]>();
            foreach (string l in File.ReadAllLines(plik))
                if (l.StartsWith("%%PageBoundingBox:"))
                    strony.Add(Array.ConvertAll(l.Substring(18).Trim().Split(' '), int.Parse));
            File.Delete(plik);
            return strony;
        }

        /// <summary>
        /// The sample balance template gets a ten-column table (k0 to k9) of wiersze rows, bound as
        /// Tab1 on its first page. With 0 rows, it serves as an empty template for PrintDoc to
        /// fill.
        /// </summary>
        static OnePagePS Bilans(int wiersze)
        {
            VisualDesignSquare v = new VisualDesignSquare();
            v.SzablonBilansTest(g);
            DataTable dt = new DataTable();
            for (int c = 0; c < 10; c++) dt.Columns.Add("k" + c);
            for (int r = 0; r < wiersze; r++) dt.Rows.Add(r + 1, r + "/2008", "Umowa sprzedaży nr " + r, "0,00", "20,00", "30,00", "100,00", "22,00", "122,00", "172,00");
            OnePagePS strona = (OnePagePS)v.PrintSquare.Childrens[0];
            strona.BindTab(dt, "Tab1");
            return strona;
        }

        [Fact]
        public void SquaresAreSizedPlacedBoundAndPainted()
        {
            PrintSquare a = new PrintSquare("a") { Width = 100, Height = 20, Frame = new Rant { Left = 2, Right = 2, Top = 2, Bottom = 2 } };
            PrintSquare b = new PrintSquare("b") { WidthSizeType = SizeType.Percent, PercentWidth = 50, HeightSizeType = SizeType.AutoSize };
            PrintSquare c1 = new PrintSquare("c1") { Height = 50, WidthSizeType = SizeType.AutoSize, Text = "Str. <N>" };
            PrintSquare c2 = new PrintSquare("c2") { HeightSizeType = SizeType.AutoSize, WidthSizeType = SizeType.AutoSize };
            PrintSquare c = new PrintSquare("c", new PrintSquare[] { c1, c2 }) { WidthSizeType = SizeType.AutoSize, HeightSizeType = SizeType.AutoSize, ChildrenArrange = ChildrenArrangeType.Verticall };
            PrintSquare root = new PrintSquare("root", new PrintSquare[] { a, b, c }) { Size = new SizeF(300, 200) };
            // Passing children to the constructor makes the new square their Parent.
            Assert.Same(root, c.Parent);

            // Sizes are worked out before positions, because positions are placed from the sizes.
            root.ResetSizes();
            root.ResetPositions();
            // Traced: root is 300 wide and a is fixed at 100, so b's 50 % comes to 100 and
            // AutoSize c takes the last 100. Inside c, placed vertically, c1 keeps 50 of the 200
            // height, and AutoSize c2 starts at 50 and takes 150.
            Assert.Equal(new[] { 0f, 100f, 200f }, new[] { a.Poz.X, b.Poz.X, c.Poz.X });
            Assert.Equal(new[] { 100f, 100f, 100f, 200f }, new[] { b.Width, c.Width, c1.Width, b.Height });
            Assert.Equal(new[] { 50f, 150f }, new[] { c2.Poz.Y, c2.Height });

            // BindText fills the square named b; BindVars replaces <N> in texts, so "Str. <N>"
            // reads "Str. 7".
            root.BindText("Opis", "b");
            root.BindVars("7", "<N>");
            Assert.Equal("Opis", b.Text);
            Assert.Equal("Str. 7", c1.Text);
            Bitmap bmp = new Bitmap(300, 200);
            Graphics gb = Graphics.FromImage(bmp);
            gb.Clear(Color.White);
            root.Paint(gb);
            // The pixel at x 100, where a ends and b begins, is black.
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(100, 10).ToArgb());
            Assert.True(Narysowano(bmp.Clone(new Rectangle(100, 0, 200, 200), bmp.PixelFormat)));
        }

        [Fact]
        public void APageLaysOutPercentChildrenInsideItsMarginsTheSameEachTime()
        {
            PrintSquare pol = new PrintSquare { WidthSizeType = SizeType.Percent, PercentWidth = 50, Height = 20 };
            PrintSquare reszta = new PrintSquare { WidthSizeType = SizeType.AutoSize, Height = 20 };
            OnePagePS strona = new OnePagePS("OnePagePS", new PrintSquare[] { pol, reszta }) { Size = new SizeF(850, 1100) };
            for (int i = 0; i < 2; i++)
            {
                // With a width of 850 and 650 between the margins, 100 is left on each side, so
                // pol starts at 100 and reszta at 100 + 325 = 425.
                strona.ResetSizes();
                strona.ResetPositions();
                // 650 between the margins: half for the percent child, the rest for the AutoSize one.
                Assert.Equal(new[] { 100f, 325f, 425f, 325f }, new[] { pol.Poz.X, pol.Width, reszta.Poz.X, reszta.Width });
            }
        }

        [Fact]
        public void PrintDocPrintsTheSampleBalanceOnSeveralPages()
        {
            PrintDoc doc = new PrintDoc();
            // An empty template; the 150 rows come through PrintDoc.BindTable under the same table
            // name.
            doc.Szablon = Bilans(0);
            DataTable dt = new DataTable();
            for (int c = 0; c < 10; c++) dt.Columns.Add("k" + c);
            for (int r = 0; r < 150; r++) dt.Rows.Add(r + 1, r + "/2008", "Umowa", "0", "0", "0", "0", "0", "0", "0");
            doc.BindTable(dt, "Tab1");
            List<int[]> strony = Drukuj(doc);
            Assert.InRange(strony.Count, 2, 99);
            // Each page's bounding box has a positive width and height, so every page holds some
            // drawing.
            Assert.True(strony.TrueForAll(b => b[2] > b[0] && b[3] > b[1]));
        }

        [Fact]
        public void RowsThatOverflowGoOnNumberedPagesWithTheBindingMargin()
        {
            PrintDoc doc = new PrintDoc();
            doc.PrintSettings.PageBind = BindType.Left;
            doc.Szablon = Bilans(200);
            doc.Szablon.Width = 850;
            doc.Szablon.Height = 1100;
            int wiersze = 0;
            List<string> numery = new List<string>();
            List<float> lewe = new List<float>();
            PrintSquare strona;
            // Each GeneratePage call takes rows off the template's data square (child 1), and the
            // loop ends when none are left. The row count then shows that all 200 rows were placed
            // exactly once.
            do
            {
                strona = doc.GeneratePage(g);
                PrintSquare dane = strona.Childrens[1];
                foreach (PrintSquare ps in dane.Childrens)
                    if (ps.SquareType == SquareType.TableData) wiersze += ps.Childrens.Count;
                // The first text of a page's child 2 is collected; it reads "Str. 1" and "Str. 2"
                // on the first two pages.
                numery.Add(strona.Childrens[2].Childrens[0].Text);
                lewe.Add(strona.Poz.X);
            } while (doc.Szablon.Childrens[1].Childrens.Count > 0);
            Assert.Equal(200, wiersze);
            Assert.True(numery.Count > 2);
            Assert.Equal("Str. 1", numery[0]);
            Assert.Equal("Str. 2", numery[1]);
            // The last square in the data area of the final page holds the summary text.
            Assert.Equal("Tutaj suma: ", strona.Childrens[1].Childrens[strona.Childrens[1].Childrens.Count - 1].Text);
            // Odd page numbers keep the binding on the left, even ones move it to the right.
            Assert.Equal(new[] { 40f, 10f, 40f }, lewe.GetRange(0, 3).ToArray());
        }

        [Fact]
        public void ASecondRunOfTheSameDocumentPrintsTheSamePages()
        {
            PrintDoc doc = new PrintDoc();
            doc.PrintSettings.PageBind = BindType.Left;
            doc.PrintSettings.FirstEmpty = true;
            doc.Szablon = Bilans(200);
            List<int[]> pierwszy = Drukuj(doc);
            // Assert.Equal compares the two lists box by box, so both runs must give the same
            // pages in the same order.
            Assert.Equal(pierwszy, Drukuj(doc));

            DataTable a = new DataTable();
            a.Columns.Add("x");
            for (int r = 0; r < 200; r++) a.Rows.Add("A" + r);
            // An A/B document with the same 200 rows in both sheets must also give the same page
            // count when printed twice.
            PrintDoc ab = new PrintDoc { Szablon = new ABPagePS { PageA = Arkusz(""), PageB = Arkusz("") } };
            ab.BindTable(a, "T");
            ((ABPagePS)ab.Szablon).PageB.BindTab(a, "T");
            Assert.Equal(Drukuj(ab).Count, Drukuj(ab).Count);
        }

        static OnePagePS Arkusz(string stopka)
        {
            TableDataPS tab = new TableDataPS { Name = "T", WidthSizeType = SizeType.AutoSize, HeightSizeType = SizeType.AutoSize };
            // The row template holds a single AutoSize cell, into which each row's value is bound.
            tab.RowSzablon = new PrintSquare("", new PrintSquare[] { new PrintSquare { WidthSizeType = SizeType.AutoSize, HeightSizeType = SizeType.AutoSize } }) { WidthSizeType = SizeType.AutoSize, HeightSizeType = SizeType.AutoSize };
            AutoYPS auto = new AutoYPS { WidthSizeType = SizeType.AutoSize, HeightSizeType = SizeType.AutoSize };
            auto.Childrens.Add(tab);
            PrintSquare foot = new PrintSquare { Text = stopka, Height = 20, WidthSizeType = SizeType.AutoSize };
            // The children are stacked: first the AutoYPS with the table, then the 20-high footer.
            // The indexes used on generated pages below follow this order.
            return new OnePagePS("OnePagePS", new PrintSquare[] { auto, foot }) { ChildrenArrange = ChildrenArrangeType.Verticall };
        }

        [Fact]
        public void AbSheetsCarryPairedRowsOnAlternatePages()
        {
            DataTable a = new DataTable(), b = new DataTable();
            a.Columns.Add("x");
            b.Columns.Add("x");
            for (int r = 0; r < 60; r++)
            {
                a.Rows.Add("A" + r);
                // The 300 extra characters make each B row much longer than its A row.
                b.Rows.Add("B" + r + " " + new string('w', 300));
            }
            ABPagePS ab = new ABPagePS { PageA = Arkusz("<VarPageNumberA>/<VarPageNumber>"), PageB = Arkusz("<VarPageNumberB>/<VarPageNumber>") };
            PrintDoc doc = new PrintDoc();
            doc.Szablon = ab;
            doc.BindTable(a, "T");
            ab.PageB.BindTab(b, "T");
            ab.Width = 850;
            ab.Height = 1100;
            PrintSquare para = doc.GeneratePage(g);
            // A generated pair holds sheet A as child 0 and sheet B as child 1. In each sheet,
            // child 0 is the AutoYPS, whose child 0 is the table, and the table's children are the
            // rows.
            PrintSquare wierszeA = para.Childrens[0].Childrens[0].Childrens[0], wierszeB = para.Childrens[1].Childrens[0].Childrens[0];
            // Sheet B's long rows decide how many rows both sheets take.
            Assert.InRange(wierszeA.Childrens.Count, 2, 59);
            Assert.Equal(wierszeA.Childrens.Count, wierszeB.Childrens.Count);
            // B's last row is number count - 1, so both sheets take their rows from the same place
            // in the table.
            Assert.StartsWith("B" + (wierszeA.Childrens.Count - 1) + " ", wierszeB.Childrens[wierszeB.Childrens.Count - 1].Childrens[0].Text);
            // The footer variables give the pair number with its sheet letter, then the running
            // page number, so the second pair's A sheet is page 3.
            Assert.Equal("1A/1", para.Childrens[0].Childrens[1].Text);
            Assert.Equal("1B/2", para.Childrens[1].Childrens[1].Text);
            Assert.Equal("2A/3", doc.GeneratePage(g).Childrens[0].Childrens[1].Text);

            PrintDoc druk = new PrintDoc();
            druk.Szablon = new ABPagePS { PageA = Arkusz(""), PageB = Arkusz("") };
            druk.BindTable(a, "T");
            ((ABPagePS)druk.Szablon).PageB.BindTab(a, "T");
            int podglad = 0;
            // A WinForms Timer ticks on the UI thread while Preview() runs its modal loop.
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                // Forms over the preview (its status window, or the message box of a preview without a printer) are closed first.
                Form okno = Application.OpenForms[Application.OpenForms.Count - 1];
                PrintPreviewDialog f = okno as PrintPreviewDialog;
                if (f == null) { okno.Close(); return; }
                t.Stop();
                if (f.Document.PrinterSettings.IsValid)
                {
                    // Painting makes the preview print its pages; one page at a time (Mono counts Rows from 0),
                    // StartPage stops at the last page.
                    f.PrintPreviewControl.DrawToBitmap(new Bitmap(100, 100), new Rectangle(0, 0, 100, 100));
                    f.PrintPreviewControl.Rows = 0;
                    f.PrintPreviewControl.StartPage = 100;
                    podglad = f.PrintPreviewControl.StartPage;
                }
                f.Close();
            };
            t.Start();
            druk.Preview();
            Assert.Equal(2, podglad);
        }

        [Fact]
        public void ChosenPaperSizeSourceAndMarginsGoToPrintAndPreview()
        {
            PrintDoc doc = new PrintDoc();
            doc.Szablon = Bilans(5);
            foreach (PaperSize p in doc.PrinterSettings.PaperSizes)
                if (p.PaperName == "A5") doc.PrintSettings.PaperSize = p;
            doc.PrintSettings.PaperSource = new PaperSource { SourceName = "Podajnik 2" };
            doc.PrintSettings.Margins = new Margins(11, 22, 33, 44);
            // An A5 page is 420 points wide, an A4 one 595.
            Assert.InRange(Drukuj(doc)[0][2], 300, 420);

            // The preview document shares the same settings object.
            PrintDoc podglad = new PrintDoc { PrintSettings = doc.PrintSettings };
            podglad.Szablon = Bilans(5);
            PrintDocument d = null;
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                Form okno = Application.OpenForms[Application.OpenForms.Count - 1];
                // Each tick closes the topmost form; on the preview, it first keeps the preview's
                // PrintDocument and stops the timer.
                if (okno is PrintPreviewDialog) { t.Stop(); d = ((PrintPreviewDialog)okno).Document; }
                okno.Close();
            };
            t.Start();
            podglad.Preview();
            // Margins compares by value, so a new instance with the same four numbers matches.
            Assert.Equal(new object[] { "A5", "Podajnik 2", new Margins(11, 22, 33, 44) },
                new object[] { d.DefaultPageSettings.PaperSize.PaperName, d.DefaultPageSettings.PaperSource.SourceName, d.DefaultPageSettings.Margins });
        }

        [Fact]
        public void DesignerPaintsTheSampleTemplateAndEditsItInAPropertyGrid()
        {
            VisualDesignSquare v = new VisualDesignSquare();
            v.SzablonBilansTest(g);
            // A second paint must not shrink the page by its margins again.
            for (int i = 0; i < 2; i++)
            {
                Bitmap bmp = new Bitmap(v.Width, v.Height);
                v.DrawToBitmap(bmp, new Rectangle(0, 0, v.Width, v.Height));
                int x = 0;
                while (bmp.GetPixel(x, 300).ToArgb() == Color.White.ToArgb()) x++;
                Assert.Equal(10, x);
            }

            OnePagePS strona = (OnePagePS)v.PrintSquare.Childrens[0];
            // The page's converter lists PageMargins among the properties that a property grid
            // shows.
            Assert.True(TypeDescriptor.GetConverter(strona).GetProperties(strona).Find("PageMargins", false) != null);
            PrintSquare kolumna = strona.Childrens[0].Childrens[1].Childrens[0];
            TypeConverter rant = TypeDescriptor.GetProperties(kolumna)["Frame"].Converter;
            // The Frame converter parses four ;-separated numbers and writes the same string back.
            kolumna.Frame = (Rant)rant.ConvertFromString("1;2;3;4");
            Assert.Equal("1;2;3;4", rant.ConvertToString(kolumna.Frame));
            PropertyGrid grid = new PropertyGrid { SelectedObject = kolumna };
            Assert.Equal("Frame", TypeDescriptor.GetProperties(kolumna)["Frame"].Name);
            Assert.Equal("PrintSquare4", strona.GetUniqueName());
        }

        [Fact]
        public void SettingsFormKeepsWhatItShowsOnOk()
        {
            PrintDoc doc = new PrintDoc();
            doc.PrintSettings.FirstPageNumber = 5;
            doc.PrintSettings.PageBind = BindType.Left;
            doc.PrintSettings.Landscape = true;
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                // On the first tick, the setup form must be topmost; clicking its accept button
                // closes it the way OK does.
                t.Stop();
                Form f = Application.OpenForms[Application.OpenForms.Count - 1];
                Assert.IsType<PrintSetupForm>(f);
                ((Button)f.AcceptButton).PerformClick();
            };
            t.Start();
            doc.ShowPrintSettingsForm();
            // Values set before the form opened come back unchanged after OK.
            Assert.Equal(5, doc.PrintSettings.FirstPageNumber);
            Assert.Equal(BindType.Left, doc.PrintSettings.PageBind);
            Assert.True(doc.PrintSettings.Landscape);
            Assert.NotNull(doc.PrintSettings.Margins);
        }
    }
}
