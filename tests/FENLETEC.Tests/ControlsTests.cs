using System;
using System.Linq;
using System.Windows.Forms;
using FENLETEC.Classes.Workers;
using FENLETEC.Controls;
using Xunit;

namespace FENLETEC.Tests
{
    public class ControlsTests
    {
        static Form Okno(Control c)
        {
            Form f = new Form();
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        // A key stroke as the window system hands it to the control.
        static void Klawisz(Control c, char znak)
        {
            foreach (int msg in new[] { 0x100, 0x102, 0x101 })
            {
                Message m = Message.Create(c.Handle, msg, (IntPtr)(msg == 0x102 ? znak : char.ToUpper(znak)), IntPtr.Zero);
                c.WindowTarget.OnMessage(ref m);
            }
        }

        [Fact]
        public void StatusShowsAnIconForEachState()
        {
            Status s = new Status();
            using (Okno(s))
            {
                s.UstawStatus(FlagiStatus.flaga_blad_zapisu);
                Assert.Equal(16, s.StatusPicture.Image.Width);
                System.Drawing.Image obraz = s.StatusPicture.Image;
                s.UstawStatus(FlagiStatus.flaga_wczytywanie);
                Assert.Same(obraz, s.StatusPicture.Image);
                s.UstawStatus(FlagiStatus.flaga_nie_dotyczy);
                Assert.NotSame(obraz, s.StatusPicture.Image);
            }
        }

        [Fact]
        public void NumericBoxTakesDigitsAndSpins()
        {
            NumericBox nb = new NumericBox();
            using (Okno(nb))
            {
                TextBox tb = nb.Controls.OfType<TextBox>().Single();
                tb.Text = "";
                foreach (char z in "12a3")
                    Klawisz(tb, z);
                Assert.Equal("123", tb.Text);
                nb.Controls.OfType<VScrollBar>().Single().Value = -1;
                Assert.Equal(124, nb.Value);
            }
        }

        [Fact]
        public void CalcRowBecomesThePickedPanelWhichComputesItsFee()
        {
            Panel lista = new Panel();
            lista.Controls.Add(new CalcBrakPanel());
            Type[] panele = { typeof(CalcOplataNotPanel), typeof(CalcWypisyPanel), typeof(CalcOplataKWPanel), typeof(CalcOplataPCCPanel),
                typeof(CalcOplataSadPanel), typeof(CalcOplataSDPanel), typeof(CalcInnePanel), typeof(CalcOplataSkarbPanel), typeof(CalcUwagiPanel) };
            using (Okno(lista))
            {
                for (int i = 1; i <= panele.Length; i++)
                {
                    ComboBox pusty = lista.Controls[lista.Controls.Count - 1].Controls.OfType<ComboBox>().Single();
                    pusty.SelectedIndex = i;
                    Control nowy = lista.Controls[lista.Controls.Count - 2];
                    Assert.IsType(panele[i - 1], nowy);
                    Assert.Equal(pusty.Items[i], nowy.Controls.OfType<ComboBox>().Single().Text);
                    Assert.Equal("brak", pusty.Text);
                }
                Assert.Equal(10, lista.Controls.Count);

                int zmiany = 0;
                CalcBrakPanel not = Wpisz(lista, 0, "50000");
                not.OnAnyValueChanged += delegate { zmiany++; };
                Wpisz(lista, 0, "50000,0");
                Assert.Equal(1, zmiany);
                Assert.Equal(910, not.KwotaNotarialna, 6);
                Assert.Equal(209.3, not.KwotaPodatku, 6);
                Assert.Equal(1119.3, not.KwotaBrutto, 6);
                Assert.Equal(2000, Wpisz(lista, 3, "100000").KwotaPCC, 6);
                Assert.Equal(1500, Wpisz(lista, 4, "20000").KwotaSadowa, 6);
                Assert.Equal(1483.28, Wpisz(lista, 5, "30000").KwotaSD, 6);
            }
        }

        static CalcBrakPanel Wpisz(Panel lista, int wiersz, string wartosc)
        {
            CalcBrakPanel panel = (CalcBrakPanel)lista.Controls[wiersz];
            panel.Controls.OfType<TextBox>().First().Text = wartosc;
            return panel;
        }
    }
}
