/*
 * Builds and shows a print layout as a tree of PrintSquare blocks. The root lives in the
 * printSquare field. SzablonBilansTest replaces the root's children with a sample one-page balance
 * layout and then invalidates the control. OnPaint fits the root to the control's size and paints
 * a laid-out clone of it. GetUniqueName and GetName suggest names that no direct child of the root
 * uses yet.
 */
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
namespace ELNEDOR.PrintLib
{
	/// <summary>
	/// Podłączona kontrolka projektująca na podstawie blok wydruku
	/// </summary>
	[Designer(typeof(PrintSquareControlDesigner))]
	public class VisualDesignSquare : System.Windows.Forms.UserControl, ISupportUniqueName
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Podstawowa blok wydruku
        /// </summary>
        PrintSquare printSquare = new PrintSquare();
        private bool preview = false;


        /// <summary>
        /// The whole layout tree is read and written through this property. A new value replaces
        /// the tree that OnPaint paints on the next repaint.
        /// </summary>
        [Category("Member Persisting")]
        public PrintSquare PrintSquare
        {
            get { return printSquare; }
            set { printSquare = value; }
        }
        [Category("Design")]
        public bool Preview
        {
            get { return preview; }
            set { preview = value; }
        }

        /// <summary>
        /// Tworzy podstawowy szablon wydruku dla bilansu ogólnego
        /// </summary>
        /// <param name="g">Grafika na której budujemy szablon.Musi rozrónić wyliczanie TextSize</param>
        public void SzablonBilansTest(System.Drawing.Graphics g)
        {
            // Every measurement below uses this one font, so each block height and column width
            // scales with it.
            Font font = PrintSquare.DefaultFont;
            SolidBrush fgBrush = new SolidBrush(Color.Black);
            // The sample text has both a tall capital and a descender, so h is one full line
            // height and serves as the height unit. The header is 8h, the title 2h, the column
            // header 5h, and the number row and footer lines h each.
            float h = g.MeasureString("Ój", font).Height;
            float wdat = g.MeasureString("0000-00-00", font).Width;

            // Four text layouts are set up here: sfR is centred both ways, sfRU is right and top,
            // sfLD is left and bottom, and sfL is left and vertically centred.
            StringFormat sfR = new StringFormat();
            sfR.Alignment = StringAlignment.Center;
            sfR.LineAlignment = StringAlignment.Center;
            StringFormat sfRU = new StringFormat();
            sfRU.Alignment = StringAlignment.Far;
            sfRU.LineAlignment = StringAlignment.Near;
            StringFormat sfLD = new StringFormat();
            sfLD.Alignment = StringAlignment.Near;
            sfLD.LineAlignment = StringAlignment.Far;
            StringFormat sfL = new StringFormat();
            sfL.Alignment = StringAlignment.Near;
            sfL.LineAlignment = StringAlignment.Center;

            PointF poz = new PointF(5, 5);
            // frame2 gives each table cell a 1-unit border on all four sides.
            Rant frame2 = new Rant { Left = 1, Right = 1, Top = 1, Bottom = 1 };
            Rant frame = new Rant { Left = 5, Right = 5, Top = 5, Bottom = 5 };

            // The page root stacks three children vertically: the header group, the auto-height
            // body (autoPS) and the footer (tmpSq7).
            OnePagePS onePage = new OnePagePS();

            onePage.Text = "";
            // The page uses absolute width and height, taken from the control's current size minus
            // 1 on each axis.
            onePage.HeightSizeType = SizeType.Absolute;
            onePage.WidthSizeType = SizeType.Absolute;
            onePage.SquareType = SquareType.OnePage;
            onePage.PrintPosition = PrintingPositionType.ConstPozition;
            onePage.ChildrenArrange = ChildrenArrangeType.Verticall;
            onePage.PageMargins.Bottom = 10;
            onePage.PageMargins.Left = 10;
            onePage.PageMargins.Right = 10;
            onePage.PageMargins.Top = 10;
            onePage.Width = this.Width - 1;
            onePage.Height = this.Height - 1;

            PrintSquare tmpSq = new PrintSquare();
            //Naglówek grupy
            tmpSq.SquareType = SquareType.Const;
            tmpSq.Text = "Nagłówek grupa";
            tmpSq.WidthSizeType = SizeType.AutoSize;
            tmpSq.HeightSizeType = SizeType.Absolute;
            // 8h is exactly the sum of the three header children: the 2h title, the 5h column
            // header and the 1h number row.
            tmpSq.Height = h * 8;
            tmpSq.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq.ChildrenArrange = ChildrenArrangeType.Verticall;
            onePage.Childrens.Add(tmpSq);
            
            // The title line is centred with sfR and stacked above the column header.
            PrintSquare tmpSq4 = new PrintSquare();
            tmpSq4.Text = "Kancelaria Notarialna Notariusz Jan Kowalski - Bilans Za dzień 16-10-2006 r.";
            tmpSq4.WidthSizeType = SizeType.AutoSize;
            tmpSq4.HeightSizeType = SizeType.Absolute;
            tmpSq4.Height = h * 2;
            tmpSq4.TextFormat = sfR;
            tmpSq4.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq.Childrens.Add(tmpSq4);
            
            // Column header cells are laid out left to right. All of them share the 5h height, so
            // long captions have room to wrap.
            PrintSquare tmpSq5 = new PrintSquare();
            tmpSq5.Text = "Naglowek kolumn";
            tmpSq5.WidthSizeType = SizeType.AutoSize;
            tmpSq5.HeightSizeType = SizeType.Absolute;
            tmpSq5.Height = h * 5;
            tmpSq5.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq5.ChildrenArrange = ChildrenArrangeType.Horizontall;
            tmpSq.Childrens.Add(tmpSq5);
            
            
            PrintSquare tmpSq6 = new PrintSquare();
            tmpSq6.Text = "Lp.";
            tmpSq6.WidthSizeType = SizeType.Absolute;
            tmpSq6.HeightSizeType = SizeType.Absolute;
            tmpSq6.Frame = frame2;
            tmpSq6.Height = h * 5;
            // Each absolute column width is measured from a sample of the widest expected value,
            // such as a 4-digit count.
            tmpSq6.Width = g.MeasureString("9999", font).Width;
            tmpSq6.TextFormat = sfR;
            tmpSq5.Childrens.Add(tmpSq6);

            
            // Each further column is made by cloning the previous cell. Then only the text and,
            // where it differs, the width or size type are set.
            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Numer repertorium";
            tmpSq6.Width = g.MeasureString("99999/2008", font).Width;
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Opis";
            // "Opis" is the one header column with AutoSize width. The next clone switches the
            // size type back to Absolute.
            tmpSq6.WidthSizeType = SizeType.AutoSize;
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Podatek od spadków i darowizn";
            tmpSq6.WidthSizeType = SizeType.Absolute;
            tmpSq6.Width = g.MeasureString("999999,99", font).Width;
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Podatek od czynnosci cywilnoprawnych";
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Opłata sądowa";
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Wynagrodzenie notariusza";
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Podatek VAT";
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Wynagrodzenie notariusza brutto";
            tmpSq5.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "Razem (4,5,6,9)";
            // The last column is measured from a sample one digit wider than the amount columns
            // before it.
            tmpSq6.Width = g.MeasureString("9999999,99", font).Width;
            tmpSq5.Childrens.Add(tmpSq6);

            // The number row repeats the ten header widths with one-line cells labelled 1 to 10.
            // Its column layout is later copied into the data row template.
            PrintSquare tmpSq5_2 = new PrintSquare();
            tmpSq5_2.Text = "Naglowek kolumn numery";
            tmpSq5_2.WidthSizeType = SizeType.AutoSize;
            tmpSq5_2.HeightSizeType = SizeType.Absolute;
            tmpSq5_2.Height = h;
            tmpSq5_2.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq5_2.ChildrenArrange = ChildrenArrangeType.Horizontall;
            tmpSq.Childrens.Add(tmpSq5_2);
            
            // This cell is cloned from the last header cell, so its size types, width, height,
            // frame and position are all set explicitly again.
            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "1";
            tmpSq6.WidthSizeType = SizeType.Absolute;
            tmpSq6.HeightSizeType = SizeType.Absolute;
            tmpSq6.Width = g.MeasureString("9999", font).Width;
            tmpSq6.Height = h;
            tmpSq6.Frame = frame2;
            tmpSq6.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "2";
            tmpSq6.Width = g.MeasureString("99999/2008", font).Width;
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "3";
            tmpSq6.WidthSizeType = SizeType.AutoSize;
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "4";
            tmpSq6.WidthSizeType = SizeType.Absolute;
            tmpSq6.Width = g.MeasureString("999999,99", font).Width;
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "5";
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "6";
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "7";
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "8";
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "9";
            tmpSq5_2.Childrens.Add(tmpSq6);

            tmpSq6 = (PrintSquare)tmpSq6.Clone();
            tmpSq6.Text = "10";
            tmpSq6.Width = g.MeasureString("9999999,99", font).Width;
            tmpSq5_2.Childrens.Add(tmpSq6);

            // The body block sits between the fixed header and footer. It holds the data table
            // and, after it, the sum line.
            AutoYPS autoPS = new AutoYPS();
            autoPS.HeightSizeType = SizeType.AutoSize;
            autoPS.WidthSizeType = SizeType.AutoSize;
            autoPS.SquareType = SquareType.AutoSizeY;
            autoPS.PrintPosition = PrintingPositionType.ConstPozition;
            autoPS.ChildrenArrange = ChildrenArrangeType.Verticall;
            onePage.Childrens.Add(autoPS);
            

            // The table block is named "Tab1". Unlike the fixed blocks, it uses ConstSize
            // positioning.
            TableDataPS tds = new TableDataPS();
            tds.Name = "Tab1";
            tds.HeightSizeType = SizeType.AutoSize;
            tds.WidthSizeType = SizeType.AutoSize;
            tds.SquareType = SquareType.TableData;
            tds.PrintPosition = PrintingPositionType.ConstSize;
            tds.ChildrenArrange = ChildrenArrangeType.Verticall;
            autoPS.Childrens.Add(tds);

            tds.RowSzablon = new PrintSquare();
            // The row template takes its children from a clone of the number row. Its ten columns
            // therefore match the header widths, and tmpSq5_2 itself stays in the header.
            PrintSquare tmpSq5_3 = (PrintSquare)tmpSq5_2.Clone();
            tds.RowSzablon.Childrens = tmpSq5_3.Childrens;
            tds.RowSzablon.HeightSizeType = SizeType.AutoSize;
            tds.RowSzablon.WidthSizeType = SizeType.AutoSize;
            tds.RowSzablon.ChildrenArrange = ChildrenArrangeType.Horizontall;
            tds.RowSzablon.SquareType = SquareType.RowData;

            // The bound 10 equals the number of cells added to the number row. Each data cell gets
            // AutoSize height so it can grow, with text aligned right and top.
            for (int i = 0; i < 10; i++)
            {
                tds.RowSzablon.Childrens[i].HeightSizeType = SizeType.AutoSize;
                tds.RowSzablon.Childrens[i].TextFormat = sfRU;

            }
            // Index 2 is the third column, "Opis". Its text is left-aligned and vertically centred
            // instead of right-aligned.
            tds.RowSzablon.Childrens[2].TextFormat = sfL;
            
            // The row template is also added as a child of the table, so it appears in the tree
            // that OnPaint paints.
            tds.Childrens.Add(tds.RowSzablon); 
            
            // This one-line framed block follows the table inside the body and carries the sum
            // label.
            PrintSquare tmpSqBold = new PrintSquare();
            tmpSqBold.HeightSizeType = SizeType.Absolute;
            tmpSqBold.WidthSizeType = SizeType.AutoSize;
            tmpSqBold.SquareType = SquareType.Const;
            tmpSqBold.Height = h;
            tmpSqBold.Text = "Tutaj suma: ";
            tmpSqBold.PrintPosition = PrintingPositionType.ConstSize;
            tmpSqBold.ChildrenArrange = ChildrenArrangeType.Horizontall;
            tmpSqBold.Frame = frame2;
            autoPS.Childrens.Add(tmpSqBold);


            // The footer is 2h high and holds two 1h lines: the page number line and, below it,
            // the small closing line.
            PrintSquare tmpSq7 = new PrintSquare();
            tmpSq7.SquareType = SquareType.Const;
            tmpSq7.WidthSizeType = SizeType.AutoSize;
            tmpSq7.HeightSizeType = SizeType.Absolute;
            tmpSq7.Height = h * 2;
            tmpSq7.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq7.ChildrenArrange = ChildrenArrangeType.Verticall;
            onePage.Childrens.Add(tmpSq7);

            PrintSquare tmpSqNumStr = (PrintSquare)tmpSq7.Clone();
            // The page number line is centred with sfR, and its text contains the <VarPageNumber>
            // token.
            tmpSqNumStr.Text = "Str. <VarPageNumber>";
            tmpSqNumStr.Height = h;
            tmpSqNumStr.TextFormat = sfR;
            tmpSqNumStr.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq7.Childrens.Add(tmpSqNumStr);

            PrintSquare tmpSqClosing = (PrintSquare)tmpSqNumStr.Clone();
            tmpSqClosing.Text = "printvendor.example Print Lib 0.01";
            tmpSqClosing.TextFormat = sfLD;
            // The closing line has its own small 5-point Arial font and is anchored left and
            // bottom by sfLD.
            tmpSqClosing.Font = new Font("Arial", 5);
            tmpSqClosing.PrintPosition = PrintingPositionType.ConstPozition;
            tmpSq7.Childrens.Add(tmpSqClosing);

            // Any previous layout is discarded; OnPaint lays out and paints a copy.
            printSquare.Childrens.Clear();
            // After this, the root has exactly one child, the generated page.
            printSquare.Childrens.Add(onePage);
            fgBrush.Dispose();
            // Invalidate requests a repaint, so OnPaint renders the new layout.
            Invalidate();
        }

	    /// <summary>
	    /// The constructor applies the designer settings (white background, 771×649 size) and
	    /// starts with an empty root block.
	    /// </summary>
	    public VisualDesignSquare()
		{
			InitializeComponent();
			printSquare = new PrintSquare();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Components are disposed only on an explicit Dispose call, not from a finaliser, and
            // the base class is always called afterwards.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();

                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // VisualDesignSquare
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "VisualDesignSquare";
            this.Size = new System.Drawing.Size(771, 649);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// In design mode, a root frame that is 0 on any side gets a red frame colour. This colour
        /// is set on the stored root, not on the painted copy, so it persists.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.DesignMode)
            {
                if (printSquare.Frame.Left == 0 || printSquare.Frame.Right == 0 || printSquare.Frame.Top == 0 || printSquare.Frame.Bottom == 0)
                {
                    printSquare.FrameColor = Color.Red;
                }
            }

            // The root is re-fixed to the control's size on every paint, so the layout follows
            // resizing. A copy is laid out and painted, so the layout leaves the designed tree as
            // it is.
            printSquare.HeightSizeType = SizeType.Absolute;
            printSquare.WidthSizeType = SizeType.Absolute;
            printSquare.Poz = new PointF(0, 0);
            printSquare.Size = new SizeF(this.Size.Width, this.Size.Height);
            // The surface is cleared to white before painting, so nothing from the previous layout
            // remains.
            e.Graphics.Clear(Color.White);
            PrintSquare ps = (PrintSquare)printSquare.Clone();
            // The clone has its sizes reset and then its positions reset before it draws itself on
            // the event's Graphics.
            ps.ResetSizes();
            ps.ResetPositions();
            ps.Paint(e.Graphics);
            base.OnPaint(e);

        }



        #region ISupportUniqueName Members

        /// <summary>
        /// The search starts at the child count plus one. For example, with 2 children it tries
        /// "PrintSquare3" first.
        /// </summary>
        public string GetUniqueName()
        {
            return this.GetName("PrintSquare", this.PrintSquare.Childrens.Count + 1);
        }

        /// <summary>
        /// GetName checks only the root's direct children. If name+index is taken, it recurses with
        /// index+1 until a free name is found. For example, if "PrintSquare3" and "PrintSquare4"
        /// exist, it returns "PrintSquare5".
        /// </summary>
        public string GetName(string name, int index)
        {
            foreach (PrintSquare ps in this.PrintSquare.Childrens)
            {
                if (ps.Name == name + index.ToString())
                {
                    return this.GetName(name, index + 1);
                }
            }
            return name + index.ToString();
        }

               
        #endregion
    }
}
