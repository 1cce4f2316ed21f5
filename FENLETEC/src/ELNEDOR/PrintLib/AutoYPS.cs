using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Obszar tabeli: BindTab tworzy z RowSzablon jeden wiersz na każdy wiersz danych
    /// </summary>
    public class TableDataPS : PrintSquare
    {
        PrintSquare rowSzablon;

        public PrintSquare RowSzablon
        {
            get { return rowSzablon; }
            set { rowSzablon = value; }
        }

        public TableDataPS()
            : base("TableDataPS")
        {
            SquareType = SquareType.TableData;
            ChildrenArrange = ChildrenArrangeType.Verticall;
        }
    }

    /// <summary>
    /// Obszar rosnący w pionie. Oddaje kolejnym stronom tyle wierszy (wierszy tabel i zwykłych
    /// bloków), ile mieści się w jego Width x Height, i usuwa je u siebie.
    /// </summary>
    public class AutoYPS : PrintSquare, IPageableSquare
    {
        public AutoYPS()
            : base("AutoYPS")
        {
            SquareType = SquareType.AutoSizeY;
            ChildrenArrange = ChildrenArrangeType.Verticall;
        }

        public PrintSquare GetPage(Graphics g)
        {
            ResetSizes();
            return Wez(g, Miesci(g));
        }

        /// <summary>
        /// Strony A i B dostają po tyle samo wierszy, więc wiersz k na A odpowiada wierszowi k na B
        /// </summary>
        public PrintSquare[] GetPages(PrintSquare partnerB, Graphics g)
        {
            AutoYPS b = (AutoYPS)partnerB;
            ResetSizes();
            b.ResetSizes();
            int n = Math.Min(Miesci(g), b.Miesci(g));
            return new PrintSquare[] { Wez(g, n), b.Wez(g, n) };
        }

        /// <summary>
        /// Ile kolejnych wierszy mieści się na stronie; co najmniej jeden, żeby druk szedł naprzód
        /// </summary>
        int Miesci(Graphics g)
        {
            int n = 0;
            float wolne = Height;
            foreach (PrintSquare ps in Childrens)
            {
                if (ps.SquareType != SquareType.TableData)
                {
                    wolne -= Wysokosc(ps, g);
                    if (wolne < 0) return Math.Max(n, 1);
                    n++;
                }
                else foreach (PrintSquare row in ps.Childrens)
                {
                    wolne -= Wysokosc(row, g);
                    if (wolne < 0) return Math.Max(n, 1);
                    n++;
                }
            }
            return n;
        }

        /// <summary>
        /// Przenosi n kolejnych wierszy do nowego bloku; tabela przechodzi jako kopia z samymi
        /// przeniesionymi wierszami
        /// </summary>
        PrintSquare Wez(Graphics g, int n)
        {
            PrintSquare page = new PrintSquare();
            while (n > 0 && Childrens.Count > 0)
            {
                PrintSquare ps = Childrens[0];
                if (ps.SquareType != SquareType.TableData)
                {
                    ps.Height = Wysokosc(ps, g);
                    ps.HeightSizeType = SizeType.Absolute;
                    page.Childrens.Add(ps);
                    Childrens.RemoveAt(0);
                    n--;
                    continue;
                }
                PrintSquareList rows = ps.Childrens;
                ps.Childrens = new PrintSquareList(ps);
                PrintSquare tab = (PrintSquare)ps.Clone();
                ps.Childrens = rows;
                tab.HeightSizeType = SizeType.Absolute;
                tab.Height = 0;
                while (n > 0 && rows.Count > 0)
                {
                    PrintSquare row = rows[0];
                    row.Height = Wysokosc(row, g);
                    row.HeightSizeType = SizeType.Absolute;
                    tab.Height += row.Height;
                    tab.Childrens.Add(row);
                    rows.RemoveAt(0);
                    n--;
                }
                if (tab.Childrens.Count > 0) page.Childrens.Add(tab);
                if (rows.Count == 0) Childrens.RemoveAt(0);
            }
            return page;
        }

        /// <summary>
        /// Wysokość bloku: stała albo taka, w której mieszczą się teksty komórek
        /// </summary>
        float Wysokosc(PrintSquare ps, Graphics g)
        {
            if (ps.HeightSizeType == SizeType.Absolute) return ps.Height;
            if (ps.Childrens.Count == 0) return getSquareHeightToFit(ps, g);
            float h = 0;
            foreach (PrintSquare k in ps.Childrens)
            {
                float hk = Wysokosc(k, g);
                h = ps.ChildrenArrange == ChildrenArrangeType.Verticall ? h + hk : Math.Max(h, hk);
            }
            return h;
        }
    }
}
