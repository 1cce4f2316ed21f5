/*
 * PageSettingsEx stores the heights and spacings of a page header and footer together with their
 * text templates, and draws those bands. DrawHeader and DrawFoot replace every '#' in the template
 * with the page number, adding A or B when TwoPage is set. They then draw the text centred in a
 * band of the stored height and return a PrintData whose Height is that band height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Classes
{
    public sealed class PageSettingsEx
    {
        private int header;		//wysokość nagłówka z numeracją strony
        private int headerSpacing;	//odstęp pomiędzy nagłówkiem, a tekstem
        private int foot;			//wysokość stopki z numeracją strony
        private int footSpacing;	//odstęp między tekstem, a stopką


        public int HeaderHeight
        {
            get { return header; }
            set { header = value; }
        }
        public int HeaderSpacing
        {
            get { return headerSpacing; }
            set { headerSpacing = value; }
        }
        public int FootHeight
        {
            get { return foot; }
            set { foot = value; }
        }
        public int FootSpacing
        {
            get { return footSpacing; }
            set { footSpacing = value; }
        }

        private string headerText;
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        private string footText;
        public string FootText
        {
            get { return footText; }
            set { footText = value; }
        }

        /// <summary>
        /// All numbers start at 0 and both texts at the empty string, so drawing before anything is
        /// set gives zero-height, empty bands.
        /// </summary>
        public PageSettingsEx()
        {
            header = 0;
            headerSpacing = 0;
            foot = 0;
            footSpacing = 0;
            headerText = "";
            footText = "";
        }

        /// <summary>
        /// Leaves both texts empty, so the bands draw blank until HeaderText or FootText is set.
        /// </summary>
        public PageSettingsEx(int header, int headerSpacing, int foot, int footSpacing)
        {
            this.header = header;
            this.headerSpacing = headerSpacing;
            this.foot = foot;
            this.footSpacing = footSpacing;
            headerText = "";
            footText = "";
        }

        public PageSettingsEx(string headerText, string footText)
        {
            header = 0;
            headerSpacing = 0;
            foot = 0;
            footSpacing = 0;
            this.headerText = headerText;
            this.footText = footText;
        }


        public PageSettingsEx(int header, int headerSpacing, int foot, int footSpacing, string headerText, string footText)
        {
            this.header = header;
            this.headerSpacing = headerSpacing;
            this.foot = foot;
            this.footSpacing = footSpacing;
            this.headerText = headerText;
            this.footText = footText;
        }

        public PrintData DrawHeader(Graphics g, int x, int y, int width, int number, bool TwoPage, bool odd)
        {
            PrintData printData = new PrintData();
            string text = headerText;

            // In two-page mode odd pages get A and even pages get B. For example, the template
            // "Page #" with number 4 gives "Page 4A" when odd is true, and "Page 4" when TwoPage
            // is false. A null HeaderText set through the property makes Replace throw.
            if (TwoPage)
            {
                if (odd)
                    text = text.Replace("#", number.ToString() + "A");
                else
                    text = text.Replace("#", number.ToString() + "B");
            }
            else
                text = text.Replace("#", number.ToString());

            g.DrawString(text, GraphicObjects.Font, GraphicObjects.Brush, new Rectangle(x, y, width, header), GraphicObjects.MiddleCenter);

            printData.Height = header;
            return printData;
        }

        public PrintData DrawFoot(Graphics g, int x, int y, int width, int number, bool TwoPage, bool odd)
        {
            PrintData printData = new PrintData();
			string text = footText;

			if (TwoPage)
			{
				if (odd)
					text = text.Replace("#", number.ToString() + "A");
				else
					text = text.Replace("#", number.ToString() + "B");
			}
			else
				text = text.Replace("#", number.ToString());

			// The footer band is shifted from y by 15 minus footSpacing. For example, y 1000 with
			// footSpacing 20 puts its top at 995, and with footSpacing 0 at 1015.
			g.DrawString(text, GraphicObjects.Font, GraphicObjects.Brush, new Rectangle(x, y - footSpacing + 15, width, foot), GraphicObjects.MiddleCenter);

            printData.Height = foot;
            return printData;
        }
    }
}
