/*
 * Describes a printed layout as a tree of rectangular squares, each holding text, a frame, a size
 * rule and an ordered list of child squares. Layout runs top-down in two passes: ResetSizes turns
 * each child's Absolute, Percent or AutoSize rule into a concrete width and height from its
 * parent's size, and ResetPositions then lines the children up from the parent's corner, so sizes
 * must be settled before positions. Bind methods walk the same tree to fill text by placeholder,
 * by square name, or by cloning a row template for each DataTable row, and Paint draws leaf text
 * and frame edges recursively. OnePagePS treats a square as a full sheet whose free space is
 * measured inside page margins, and ABPagePS forwards its dimensions and layout to two page
 * squares, PageA and PageB.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Width and Height are marked Hidden for designer serialization and share storage with Size,
    /// which is marked Visible, so the dimensions are persisted once through Size.
    /// </summary>
    [TypeConverter(typeof(PrintSquareConverter))]    
    public class PrintSquare : ICloneable, ISupportUniqueName
    {
        /// <summary>
        /// Top-left corner in the coordinates passed to Paint. It is a public field rather than a
        /// property, so ResetPositions can assign Poz.X and Poz.Y of a child in place; through a
        /// property the struct would come back as a copy and such an assignment would not compile.
        /// </summary>
        public PointF Poz = new PointF();
        /// <summary>
        /// Single backing store for Width, Height and Size; all three read and write this one
        /// struct.
        /// </summary>
        SizeF size = new SizeF();
        Rant frame;
        Font font;
        StringFormat textFormat;
        
        /// <summary>
        /// Percent shares are used only when the matching SizeType is Percent; the base ResetSizes
        /// reads percentWidth directly, and OnePagePS may overwrite a share with a clamped value.
        /// </summary>
        public float percentWidth;
        public float percentHeight;

        /// <summary>
        /// Size rules per axis: Absolute keeps the stored value unless it overflows the parent,
        /// Percent takes a share of the leftover space, and AutoSize splits whatever remains.
        /// </summary>
        SizeType heightSizeType = SizeType.Absolute;
        SizeType widthSizeType = SizeType.Absolute;
        /// <summary>
        /// Decides whether children go left to right or top to bottom in both ResetSizes and
        /// ResetPositions; any value other than Horizontall is treated as vertical.
        /// </summary>
        ChildrenArrangeType childrenArrange = ChildrenArrangeType.Horizontall;
        PrintingPositionType printPosition = PrintingPositionType.None;        
        /// <summary>
        /// Read by FindSquareOfType and BindTab; a square typed TableData must be a TableDataPS for
        /// the cast in BindTab to succeed.
        /// </summary>
        public SquareType SquareType;        
        public PrintSquare Parent;

        /// <summary>
        /// Virtual so ABPagePS can redirect the dimension to its pages; the constructors here set
        /// Size, not Width, so that override is not reached during construction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public virtual float Width
        {
            get { return size.Width; }
            set { size.Width = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual float Height
        {
            get { return size.Height; }
            set { size.Height = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]
        [DefaultValue(typeof(string), "")]        
        public float PercentWidth
        {
            get { return percentWidth; }
            set { percentWidth = value; }
        }
        [DefaultValue(typeof(string), "")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]                
        public float PercentHeight
        {
            get { return percentHeight; }
            set { percentHeight = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]
        [DefaultValue(typeof(string), "")]
        public SizeF Size
        {
            get { return size; }
            set { size = value; }
        }
        [DefaultValue(typeof(string), "")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]        
        public Rant Frame
        {
            get { return frame; }
            set { frame = value; }
        }
        Color frameColor = Color.Black;
        [Category("Properties")]
        [DefaultValue(typeof(Color), "Color.Black")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color FrameColor
        {
            get { return frameColor; }
            set { frameColor = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]        
        public Font Font
        {
            get { return font; }
            set { font = value; }
        }
        Color fontKolor = Color.Black;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(typeof(Color), "Color.Black")]
        [Category("Properties")]
        public Color FontKolor
        {
            get { return fontKolor; }
            set { fontKolor = value; }
        }
        string text = "";
        [Category("Properties")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]        
        [DefaultValue(typeof(string),"")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Each square gets its own StringFormat from the constructor and from Clone, so changing
        /// alignment on one square does not affect another built that way.
        /// </summary>
        public StringFormat TextFormat
        {
            get { return textFormat; }
            set { textFormat = value; }
        }
        /// <summary>
        /// Both alignment properties read and write through textFormat, so they act on whatever
        /// StringFormat object TextFormat currently holds.
        /// </summary>
        [Category("Properties")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public StringAlignment TextAligment
        {
            get { return textFormat.Alignment; }
            set { textFormat.Alignment = value; }
        }
        [Category("Properties")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public StringAlignment LineAligment
        {
            get { return textFormat.LineAlignment; }
            set { textFormat.LineAlignment = value; }
        }
        [DefaultValue(typeof(ChildrenArrangeType), "ChildrenArrangeType.Horizontall")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]
        public ChildrenArrangeType ChildrenArrange
        {
            get { return childrenArrange; }
            set { childrenArrange = value; }
        }
        [DefaultValue(typeof(PrintingPositionType), "PrintingPositionType.ConstSize")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]
        public PrintingPositionType PrintPosition
        {
            get { return printPosition; }
            set { printPosition = value; }
        }              
        [Category("Properties")]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(typeof(SizeType), "SizeType.Absolute")]        
        public SizeType HeightSizeType
        {
            get { return heightSizeType; }
            set { heightSizeType = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(typeof(SizeType), "SizeType.Absolute")]        
        [Category("Properties")]
        public SizeType WidthSizeType
        {
            get { return widthSizeType; }
            set { widthSizeType = value; }
        }
        /// <summary>
        /// Compared by BindText and BindTab when looking up a square, and used by GetName as the
        /// pattern that numbered child names must avoid.
        /// </summary>
        string name = "PrintSquare";
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Design")]
        [DefaultValue(typeof(string),"")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Collections")]
        [Editor(typeof(PrintSquareCollectionEditor), typeof(UITypeEditor))]        
        public virtual PrintSquareList Childrens
        {
            get { return childrens; }
            set { childrens = value; }
        }
        #region Static Variables
        public static Font DefaultFont ;
        public static Color DefaultFontColor ;        
        /// <summary>
        /// Every constructor replaces this list with one built with the square itself as argument,
        /// so the list created here is discarded.
        /// </summary>
        PrintSquareList childrens = new PrintSquareList();
        public static StringFormat DefaultTextFormat;        
        /// <summary>
        /// Runs once before the first square is created. Every square built by the constructor
        /// refers to this single DefaultFont object rather than owning a copy; DefaultTextFormat is
        /// set here, but the constructor gives each square a new StringFormat instead.
        /// </summary>
        static PrintSquare()
        {
            DefaultFont = new Font("Arial", 7);
            DefaultFontColor = Color.Black;
            DefaultTextFormat = new System.Drawing.StringFormat();
            DefaultTextFormat.Alignment = StringAlignment.Near;
            DefaultTextFormat.LineAlignment = StringAlignment.Near;
        }
        #endregion
        public PrintSquare()
            : this("PrintSquare")
        {
        }
        /// <summary>
        /// Sets the shared default font and colour, a fresh StringFormat, a new Rant frame and type
        /// Const; Poz and Size start at zero, so a square has no extent until Size is set or a
        /// parent's ResetSizes assigns it.
        /// </summary>
        public PrintSquare(string name)
        {
            Poz = new PointF();
            Size = new SizeF();            
            Childrens = new PrintSquareList(this);
            Frame = new Rant();            
            Font = DefaultFont;
            FontKolor = DefaultFontColor;            
            TextFormat = new StringFormat();
            SquareType = SquareType.Const;
            PrintPosition = PrintingPositionType.None;
            this.name = name;
        }

        /// <summary>
        /// The squares are added in array order, which is the left-to-right or top-to-bottom order
        /// later used by ResetPositions.
        /// </summary>
        public PrintSquare(string name, PrintSquare[] ps):this(name)
        {           
            Childrens.AddRange(ps);
        }
        
        /// <summary>
        /// A square without children draws its Text inside its rectangle, while a square with
        /// children draws only the children, so its own Text is never shown. Frame edges are drawn
        /// afterwards, clockwise from the top-left corner, so they lie over this square's contents;
        /// an edge with a width of zero or less is skipped. Poz and size must already have been set
        /// by the layout passes.
        /// </summary>
        public void Paint(Graphics g)
        {           
            if (Childrens.Count == 0)
            {
                // DrawString wraps the text at the rectangle's width and applies TextFormat for
                // alignment; the brush is disposed right after drawing.
                using (SolidBrush brush = new SolidBrush(FontKolor)) g.DrawString(Text, Font, brush, new RectangleF(Poz.X, Poz.Y, Width, Height), TextFormat);
            }
            else
            {
                foreach (PrintSquare ps in Childrens)
                {
                    ps.Paint(g);
                }
            }
            // Each edge uses its own pen width taken from the matching side of Frame, and the pen
            // is disposed right after its line.
            if (Frame.Top > 0) using (Pen pen = new Pen(FrameColor, Frame.Top)) g.DrawLine(pen, Poz.X, Poz.Y, Poz.X + Width, Poz.Y);
            if (Frame.Right > 0) using (Pen pen = new Pen(FrameColor, Frame.Right)) g.DrawLine(pen, Poz.X + Width, Poz.Y, Poz.X + Width, Poz.Y + Height);
            if (Frame.Bottom > 0) using (Pen pen = new Pen(FrameColor, Frame.Bottom)) g.DrawLine(pen, Poz.X + Width, Poz.Y + Height, Poz.X, Poz.Y + Height);
            if (Frame.Left > 0) using (Pen pen = new Pen(FrameColor, Frame.Left)) g.DrawLine(pen, Poz.X, Poz.Y + Height, Poz.X, Poz.Y);
        }
        /// <summary>
        /// 1. remontaza dimensiunilor absolute ale copiilor
        /// 2. calculeaza dimensiunile percent
        /// 3. calculeaza si atribuie dimensiunile automate
        /// </summary>
        public virtual void ResetSizes()//atentie trebuie sa pornesc de la Page
        {            
            // Along the arrangement axis these hold the running sum of Absolute sizes; across it
            // they hold the largest child size of any type.
            float hconstsuma = 0.0f;
            float hpercentsuma = 0.0f;
            float wconstsuma = 0.0f;
            float wpercentsuma = 0.0f;
	        // First pass clamps Absolute children so their running sum does not pass the parent.
	        // Example with Width 100 and Absolute widths 60 and 50: after the first child the sum
	        // is 60, the second raises it to 110, so the second is cut to 100 - 60 = 40, while the
	        // sum keeps the unclamped 110.
	        for(int i=0;i<Childrens.Count;i++)
	        {                        
                if(ChildrenArrange == ChildrenArrangeType.Horizontall)
                {                    
                    if (Childrens[i].WidthSizeType==SizeType.Absolute)
                    {
                        float old = wconstsuma;
                        wconstsuma += Childrens[i].Width;
                        if (wconstsuma > Width)
                        {
                            Childrens[i].Width = Width - old;
                        }
                    }                    
                    if (hconstsuma < Childrens[i].Height) hconstsuma = Childrens[i].Height;//cand toate sunt horizontale, la marime fixa, din ele e cea mai inalta
                }
                else
                {
                    if (Childrens[i].HeightSizeType == SizeType.Absolute)
                    {
                        float old = hconstsuma;
                        hconstsuma += Childrens[i].Height;
                        if (hconstsuma > Height)
                        {
                            Childrens[i].Height = Height - old;
                        }
                    }                                        
                    if (wconstsuma < Childrens[i].Width) wconstsuma = Childrens[i].Width;
                }
            }
            // Percent widths share the width left after Absolute children, each capped by what
            // earlier Percent children have not used. Example with Width 200, one Absolute 60 and
            // Percent children of 50 and 80: rest is 140, the first gets 70 and leaves 70, the
            // second wants 112 and is capped to 70. Only widths are handled here, so hpercentsuma
            // stays zero.
            if (wconstsuma < Width)
            {
                float rest = Width-wconstsuma;
                float remains = rest;
                for (int i = 0; i < Childrens.Count; i++)
                {
                    if (Childrens[i].WidthSizeType == SizeType.Percent)
                    {
                        float temp = rest * Childrens[i].percentWidth / 100.0f;
                        if (temp > remains)
                        {
                            temp = remains;
                        }
                        Childrens[i].Width = temp;
                        remains -= temp;
                        wpercentsuma += temp;
                    }                    
                }
            }


            //automatizari
            int autoHeight = 0;
            // AutoSize children are counted per axis so the leftover space can be divided evenly
            // among them.
            int autoWidth=0;
            for (int i = 0; i < Childrens.Count; i++)
	        {
                if (Childrens[i].HeightSizeType == SizeType.AutoSize) autoHeight++;
                if (Childrens[i].WidthSizeType == SizeType.AutoSize) autoWidth++;
	        }
            // Across the arrangement axis each AutoSize child takes the full parent dimension;
            // along it they split what Absolute and Percent children left. Continuing the width
            // example, 200 - 60 - 140 leaves 0 for an AutoSize child.
            if (autoHeight > 0)
            {
                float heights = 0.0f;
                if (ChildrenArrange == ChildrenArrangeType.Horizontall)
                {                                        
                    heights = Height;
                }
                else heights = (Height - hconstsuma - hpercentsuma) / autoHeight;
                for (int i = 0; i < Childrens.Count; i++)
                {
                    if (Childrens[i].HeightSizeType == SizeType.AutoSize)
                    {
                        Childrens[i].Height = heights;                        
                    }
                }
            }
            if (autoWidth > 0)
            {
                float widths = 0.0f; 
                if (ChildrenArrange == ChildrenArrangeType.Horizontall) widths = (Width - wconstsuma - wpercentsuma) / autoWidth;                
                else widths = Width;
                for (int i = 0; i < Childrens.Count; i++)
                {
                    if (Childrens[i].WidthSizeType == SizeType.AutoSize)
                    {
                        Childrens[i].Width = widths;                        
                    }
                }
            }   
            //daca copiii au la randul lor copii, sa le recalculeze dimensiunile
            foreach (PrintSquare ps in Childrens)
            {
                // A child is laid out only after its own size has been set above, because its
                // children's sizes are derived from it; children without children of their own are
                // skipped.
                if (ps.Childrens.Count > 0)
                {
                    ps.ResetSizes();
                }
            }
	    }
        /// <summary>
        /// 1. reseteaza pozitiile absolute ale copiilor
        /// 2. calculeaza pozitiile relative ale copiilor iesiti din sezificiu (auto si prc)
        /// 3. face recursiv pentru fiii copiilor
        /// </summary>
        public virtual void ResetPositions()//se porneste de la Page
        {            
            // Each child's position comes from the previous child's position and size, so
            // ResetSizes must run first; changing one child's size shifts every later sibling on
            // the next call.
            if (Childrens.Count > 0)
            {                
                // The first child sits at the parent's corner and later ones follow with no gaps.
                Childrens[0].Poz.X = Poz.X;
                Childrens[0].Poz.Y = Poz.Y;
                if (ChildrenArrange == ChildrenArrangeType.Horizontall)
                {
                    for (int i = 1; i < Childrens.Count; i++)//parcurge toti copiii
                    {
                        PrintSquare PrevChild = Childrens[i - 1];
                        Childrens[i].Poz.X = PrevChild.Poz.X + PrevChild.Width;
                        Childrens[i].Poz.Y = PrevChild.Poz.Y;
                    }
                }
                else
                {
                    for (int i = 1; i < Childrens.Count; i++)//parcurge toti copiii
                    {
                        PrintSquare PrevChild = Childrens[i - 1];
                        Childrens[i].Poz.X = PrevChild.Poz.X;
                        Childrens[i].Poz.Y = PrevChild.Poz.Y + PrevChild.Height;
                    }
                }                
                // Recursion happens only after all siblings are placed, so each nested square
                // starts from its parent's final corner.
                foreach (PrintSquare ps in Childrens)//parcurge toti copiii
                {
                    if (ps.Childrens.Count > 0)
                    {
                        ps.ResetPositions();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every occurrence of the placeholder var with text in this square and all
        /// descendants; note the value comes first and the placeholder second. String.Replace
        /// throws when var is null or empty.
        /// </summary>
        public void BindVars(string text, string var)
        {            
            Text = Text.Replace(var,text);
            foreach (PrintSquare ps in Childrens)
            {
                ps.BindVars(text,var);
            }
        }
        /// <summary>
        /// Sets Text on every square in the subtree whose Name equals squarename, so squares
        /// sharing a name all receive the same text.
        /// </summary>
        public void BindText(string text, string squarename)
        {
            if (Name == squarename)
            {
                Text = text;
            }
            foreach (PrintSquare ps in Childrens)
            {
                ps.BindText(text, squarename);
            }
        }
        /// <summary>
        /// For the square named squarename with type TableData, rebuilds its children as one row
        /// per DataTable row: the row template RowSzablon is cloned once, and each row is a further
        /// clone whose i-th child gets the text of column i, so the template is never changed. A
        /// row template with more children than the table has columns makes dr[i] throw; extra
        /// columns are ignored. The search then continues into the subtree, including the rows just
        /// built.
        /// </summary>
        public void BindTab(System.Data.DataTable dt, string squarename)
        {
            if (Name == squarename && SquareType == SquareType.TableData)
            {
                PrintSquare rows = ((TableDataPS)this).RowSzablon.Clone() as PrintSquare;                
                Childrens.Clear();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    PrintSquare row = rows.Clone() as PrintSquare;
                    {
                        for (int i = 0; i < row.Childrens.Count; i++)
                        {
                            row.Childrens[i].Text = dr[i].ToString();                            
                        }                        
                    }
                    Childrens.Add(row);
                }
            }
            foreach (PrintSquare ps in Childrens)
            {
                ps.BindTab(dt, squarename);
            }
        }
        /// <summary>
        /// calculez inaltima care se potriveste textului
        /// ca sa nu se taie
        /// </summary>
        /// <param name="k">square-ul al caruia inaltime text vreau sa aflu</param>
        /// <param name="g">graphics-ul pentru masuratoare</param>
        /// <returns>returneaza inaltimea square-ului k</returns>
        internal float getSquareHeightToFit(PrintSquare k, System.Drawing.Graphics g)
        {            
            // Measures k, not this square: the text is wrapped at k's width using a fresh default
            // StringFormat, so k's own TextFormat does not affect the returned height.
            SizeF StringSize = new SizeF(k.Width, 0);
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();

            int chars;
            int lines;
            SizeF squareSize = g.MeasureString(k.Text, k.Font, StringSize, stringFormat, out chars, out lines);
            stringFormat.Dispose();
            return squareSize.Height;
        }
        /// <summary>
        /// Same measurement, also handing back through nLines the number of lines the text wraps
        /// into.
        /// </summary>
        internal float getSquareHeightToFit(PrintSquare k, Graphics g, out int nLines)
        {
            SizeF StringSize = new SizeF(k.Width, 0);
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();

            int chars;
            nLines = 0;
            SizeF squareSize = g.MeasureString(k.Text, k.Font, StringSize, stringFormat, out chars, out nLines);
            stringFormat.Dispose();
            return squareSize.Height;
        }

        #region Clone
        /// <summary>
        /// MemberwiseClone copies value fields such as Poz, size and the percent shares, then
        /// textFormat, Frame and every child are replaced by new copies, so layout or binding on
        /// the copy does not reach the source through these fields. Font is not reassigned and
        /// stays the same object as in the source. Children are cloned through the virtual Clone,
        /// so derived squares in the tree keep their type.
        /// </summary>
        public virtual object Clone()
        {
            PrintSquare ps = (PrintSquare)MemberwiseClone();
            ps.textFormat = (StringFormat)textFormat.Clone();
            // A new list is needed because MemberwiseClone would leave the copy pointing at the
            // source's child list.
            ps.Childrens = new PrintSquareList(ps);
            ps.Frame = new Rant();
            ps.Frame.Top = Frame.Top; ps.Frame.Bottom = Frame.Bottom;
            ps.Frame.Left = Frame.Left; ps.Frame.Right = Frame.Right; 
            for (int i = 0; i < Childrens.Count; i++)
            {                
                ps.Childrens.Add((PrintSquare)Childrens[i].Clone());
            }
            return ps;
        }
        #endregion

        /// <summary>
        /// Collects squares of type t depth-first, each square before its children. A match of type
        /// AutoSizeY or TableData ends the search below it, so squares of those types nested inside
        /// a match are not returned; for other types, matches at every depth are returned.
        /// </summary>
        internal List<PrintSquare> FindSquareOfType(SquareType t)
        {
            List<PrintSquare> found = new List<PrintSquare>();
            if (SquareType == t)
            {
                found.Add(this);
                if (t == SquareType.AutoSizeY || t == SquareType.TableData) return found;
            }        
            
            foreach (PrintSquare ps in Childrens)
            {
                List<PrintSquare> childFound = ps.FindSquareOfType(t);
                if (childFound.Count > 0)
                {
                    found.AddRange(childFound);
                }
            }
            return found;
        }

        #region
        /// <summary>
        /// object.ToString gives the full type name, so a default square prints as
        /// ELNEDOR.PrintLib.PrintSquare{PrintSquare}.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + "{" + name + "}";
        }
        /// <summary>
        /// Proposes a child name by trying numbers upward from the child count plus one.
        /// </summary>
        public virtual string GetUniqueName()        
        {
            return GetName("PrintSquare", Childrens.Count + 1);            
        }
        /// <summary>
        /// Checks only direct children and restarts the scan after each clash. Example with
        /// children PrintSquare1 and PrintSquare3: GetUniqueName tries index 3, finds it taken and
        /// returns PrintSquare4.
        /// </summary>
        public string GetName(string name, int index)
        {
            foreach (PrintSquare ps in Childrens)
            {
                if (ps.Name == name + index)
                {
                    return GetName(name, index + 1);
                }
            }
            return name+index;
        }
        #endregion
    }

    [TypeConverter(typeof(OnePagePSConverter))]     
    public class OnePagePS : PrintSquare
    {
        /// <summary>
        /// The constructor sets all four margins to 100; ResetSizes subtracts them from the sheet
        /// size and ResetPositions moves the page to the top-left margin.
        /// </summary>
        Margins pageMargins = new Margins();                        

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Properties")]
        [DefaultValue(typeof(string), "")]        
        public Margins PageMargins
        {
            get { return pageMargins; }
            set { pageMargins = value; }
        }


        public OnePagePS() : this("OnePagePS")
        {
        }
        /// <summary>
        /// Width and Height remain the full sheet size; the margins are applied only during layout.
        /// </summary>
        public OnePagePS(string name)
            : base(name)
        {
            SquareType = SquareType.OnePage;
            pageMargins = new Margins(100, 100, 100, 100);
        }
        public OnePagePS(string name, PrintSquare[] ps)
            : this(name)
        {
            Childrens.AddRange(ps);
        }        
        /// <summary>
        /// The copy gets its own margins, so binding shifts on one page touch neither the template
        /// nor other pages.
        /// </summary>
        public override object Clone()
        {
            OnePagePS ps = (OnePagePS)base.Clone();
            ps.pageMargins = (Margins)pageMargins.Clone();
            return ps;
        }
        /// <summary>
        /// Same first pass as the base method, but the space for Percent and AutoSize children is
        /// the sheet minus margins, and Percent is handled on both axes for every child.
        /// </summary>
        public override void ResetSizes()
        {
            float hconstsuma = 0.0f;
            float hpercentsuma = 0.0f;
            float wconstsuma = 0.0f;
            float wpercentsuma = 0.0f;
            for (int i = 0; i < Childrens.Count; i++)
            {
                if (ChildrenArrange == ChildrenArrangeType.Horizontall)
                {
                    if (Childrens[i].WidthSizeType == SizeType.Absolute)
                    {
                        float old = wconstsuma;
                        wconstsuma += Childrens[i].Width;
                        if (wconstsuma > Width)
                        {
                            Childrens[i].Width = Width - old;
                        }
                    }
                    if (hconstsuma < Childrens[i].Height) hconstsuma = Childrens[i].Height;
                }
                else
                {
                    if (Childrens[i].HeightSizeType == SizeType.Absolute)
                    {
                        float old = hconstsuma;
                        hconstsuma += Childrens[i].Height;
                        if (hconstsuma > Height)
                        {
                            Childrens[i].Height = Height - old;
                        }
                    }
                    if (wconstsuma < Childrens[i].Width) wconstsuma = Childrens[i].Width;
                }
            }
            // Percent sizes are set only when both sums are below the full sheet. Running
            // percentages are capped at 100 and the capped value is written back into the child.
            // Example with Height 1100, top and bottom margins 100, one Absolute child of 200 and
            // Percent children of 50 and 70 stacked vertically: hShouldBe is 700, the first gets
            // 350, the second is cut to 50 percent and also gets 350.
            if (hconstsuma < Height && wconstsuma < Width)
            {
                float hShouldBe = Height - PageMargins.Top - PageMargins.Bottom - hconstsuma;
                float wShouldBe = Width - PageMargins.Left - PageMargins.Right - wconstsuma;
                for (int i = 0; i < Childrens.Count; i++)
                {
                    if (Childrens[i].HeightSizeType == SizeType.Percent)
                    {
                        float temp = hpercentsuma;
                        hpercentsuma += Childrens[i].PercentHeight;
                        // The int cast drops any fraction, so a leftover of 66.5 percent is stored
                        // as 66.
                        if (hpercentsuma > 100f) { Childrens[i].PercentHeight = (int)(100f - temp); hpercentsuma = 100f; }
                        // Percent heights are taken from the height left inside the margins after
                        // the Absolute children, and are then added into hconstsuma so the AutoSize split below
                        // sees them.
                        Childrens[i].Height = hShouldBe * Childrens[i].PercentHeight / 100.0f;
                        hconstsuma += Childrens[i].Height;
                    }
                    if (Childrens[i].WidthSizeType == SizeType.Percent)
                    {
                        float old = wpercentsuma;
                        wpercentsuma += Childrens[i].PercentWidth;
                        if (wpercentsuma > 100f) { Childrens[i].PercentWidth = (int)(100f - old); wpercentsuma = 100f; }
                        Childrens[i].Width = wShouldBe * Childrens[i].PercentWidth / 100.0f;
                        // wpercentsuma only tracks the capped percent total; the width actually
                        // used is added into wconstsuma.
                        wconstsuma += Childrens[i].Width;
                    }
                }
            }


            //automatizari
            //counter sa stie cate are de tipul auto
            int autoHeight = 0;
            int autoWidth = 0;
            for (int i = 0; i < Childrens.Count; i++)
            {
                if (Childrens[i].HeightSizeType == SizeType.AutoSize) autoHeight++;
                if (Childrens[i].WidthSizeType == SizeType.AutoSize) autoWidth++;
            }
            // Continuing the height example, hconstsuma has reached 900, so 1100 - 100 - 100 - 900
            // leaves 0 for an AutoSize child.
            if (autoHeight > 0)
            {
                float heights = 0.0f;
                if (ChildrenArrange == ChildrenArrangeType.Horizontall)
                {
                    // On a page, AutoSize space is measured inside the margins. Width and Height
                    // are the full sheet, which ResetPositions leaves as it is.
                    heights = Height - PageMargins.Top - PageMargins.Bottom;
                }
                else heights = (Height - PageMargins.Top - PageMargins.Bottom - hconstsuma) / autoHeight;
                for (int i = 0; i < Childrens.Count; i++)
                {
                    if (Childrens[i].HeightSizeType == SizeType.AutoSize)
                    {
                        Childrens[i].Height = heights;                        
                    }
                }
            }
            // Horizontally, AutoSize widths split the width inside the margins left after Absolute
            // and Percent children; vertically, each gets the full inner width.
            if (autoWidth > 0)
            {
                float widths = 0.0f;
                if (ChildrenArrange == ChildrenArrangeType.Horizontall)
                {
                    widths = (Width - PageMargins.Left - PageMargins.Right - wconstsuma) / autoWidth;
                }
                else widths = Width - PageMargins.Left - PageMargins.Right;
                for (int i = 0; i < Childrens.Count; i++)
                {
                    if (Childrens[i].WidthSizeType == SizeType.AutoSize)
                    {
                        Childrens[i].Width = widths;                        
                    }
                }
            }
            // Nested squares are laid out by their own ResetSizes once their sizes have been set
            // here.
            foreach (PrintSquare ps in Childrens)
            {
                if (ps.Childrens.Count > 0)
                {
                    ps.ResetSizes();
                }
            }
        }
        public override void ResetPositions()
        {            
            // The page box moves to the top-left margin before its children are placed. Size stays
            // the full sheet, so a further layout of the same page gives the same result.
            Poz.X = PageMargins.Left;
            Poz.Y = PageMargins.Top;
            base.ResetPositions();
        }
    }    
    [TypeConverter(typeof(OnePagePSConverter))]     
    public class ABPagePS : OnePagePS
    {
        /// <summary>
        /// Both must be assigned before Width, Height, ResetSizes or ResetPositions is used, since
        /// those members dereference them; the constructor does not set them.
        /// </summary>
        public PrintSquare PageA;
        public PrintSquare PageB;

        /// <summary>
        /// Reading returns PageA's value; writing stores it here and on both pages, so this setter
        /// keeps the two pages the same size.
        /// </summary>
        public override float Height
        {
            get
            {
                return PageA.Height;
            }
            set
            {
                base.Height = value;
                PageA.Height = value;
                PageB.Height = value;
            }
        }
        public override float Width
        {
            get
            {
                return PageA.Width;
            }
            set
            {
                base.Width = value;
                PageA.Width = value;
                PageB.Width = value;
            }
        }
        public ABPagePS()
            : base("ABPagePS")
        {            
            SquareType = SquareType.PagesAB;
        }        
        /// <summary>
        /// Layout is delegated to the two pages; squares in this object's own Childrens are not
        /// sized or placed by this method.
        /// </summary>
        public override void ResetSizes()
        {
            //calculul sizeurilor pentru pageA
            PageA.ResetSizes();
            //calculul sizeurilor pentru pageB
            PageB.ResetSizes();            
        }
        /// <summary>
        /// Each page positions itself; when a page is a OnePagePS, that first moves it to its own
        /// top-left margin.
        /// </summary>
        public override void ResetPositions()
        {
            PageA.ResetPositions();
            PageB.ResetPositions();
        }
    }
    //Mai sint necesare pentru backwards comp.
    public class APagePS:PrintSquare
    {
        /// <summary>
        /// Adds nothing to PrintSquare: it is built with the name PrintSquare and type Const.
        /// </summary>
        public APagePS():base()
        {
            
        }
    }
    /// <summary>
    /// Like APagePS, a plain PrintSquare under another type name.
    /// </summary>
    public class BPagePS : PrintSquare
    {
        public BPagePS()
            : base()
        {
            
        }
    }
}
