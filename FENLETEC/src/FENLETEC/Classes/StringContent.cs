using System;
using System.Drawing;

namespace FENLETEC.Classes
{
	/// <summary>
	/// Klasa przedstawiajaca pojedyncza komorke z tekstem
	/// </summary>
	public abstract class StringContent : Content
	{
		/// <summary>
		/// Opisy zawartosci komorek
		/// </summary>
		public StringContentDataCollection strings;

		/// <summary>
		/// Konstruktor domyslny
		/// </summary>
		public StringContent()
		{
			strings=new StringContentDataCollection();
		}

		/// <summary>
		/// This cuts off the characters already printed from the front of the text. For example,
		/// "Ala ma kota" with 4 characters printed gives "ma kota". It throws if count exceeds the
		/// text length.
		/// </summary>
		private string GetString(int index,int start,int count)
		{
			string napis=strings[index].Napis;
			napis=napis.Remove(start,count);
			return napis;
		}

		private System.Drawing.StringFormat GetStringFormat(int index)
		{
			return strings[index].Format;
		}

		/// <summary>
		/// A column marked Skip adds its width to the next column that is not skipped. For widths
		/// 30, 20 and 50 with the middle one skipped, this draws boxes 30 and 70 wide. Skipped
		/// columns at the end get no box.
		/// </summary>
		private void DrawRectangles(System.Drawing.Graphics g,int x,int y,int height)
		{
			int x1=x;
			int w=0;
			for(int i=0;i<widths.Count;i++)
			{
				w+=widths[i];
				if(!strings[i].Skip)
				{
					g.DrawRectangle(GraphicObjects.Pen,x1,y,w,height);
					if(!strings[i].Skip)
					{
						x1+=w;
						w=0;
					}
				}
			}
		}

		/// <summary>
		/// Procedura do rysowania i generowania wpisów
		/// </summary>
		/// <returns>Wymiary jakie zajmie dany obiekt</returns>
		public override PrintData Print(System.Drawing.Graphics g,int x,int y,int width,int height,bool draw,bool odd)
		{
			PrintData data=new PrintData();
			int x1=x;
			int i;
			int znaki,linie;
			SizeF size;
			// The printed collection is created on the first call, with one entry per column.
			// Later calls continue from where the previous page stopped.
			if(printed==null)
			{
				printed=new PrintedDataCollection();
				for(i=0;i<widths.Count;i++)
				{
					printed[i]=new PrintedData();
				}
			}
			int w=0;
			// The size is measured from the text still left to print, before this pass moves the
			// counters forward.
			data.PrintedSize=GetPrintSize(g,height);
			for(i=0;i<widths.Count;i++)
			{
				w+=widths[i];
				if(!strings[i].Skip)
				{
					if(!printed[i].IsWhole)
					{
						string napis=GetString(i,0,(int)printed[i].Characters);
						// znaki is the number of characters that fit in the w-by-height box, and linie is
						// the number of lines they take.
						size=g.MeasureString(napis,GraphicObjects.Font,new SizeF(w,height),GetStringFormat(i),out znaki,out linie);
						int divlength=znaki;
						bool toDelete=false;
						// When only part of the text fits and it spans several lines, the cut is
						// moved back to a word boundary. When it fits on a single line, divlength
						// becomes -1, so this column is not marked whole on this pass.
						if(napis.Length!=znaki)
						{
							if(linie>1)
							{
								toDelete=true;
							}
							else
							{
								divlength=-1;
							}
						}
						napis=napis.Remove(znaki,napis.Length-znaki);
						SizeF sz=g.MeasureString(napis,GraphicObjects.Font,w,GetStringFormat(i));
						// Characters are removed until the cut falls right after a space, so no
						// word is split. Removal stops at the start of the text or after a
						// newline. For example, "abc def" cut to "abc de" ends up as "abc ".
						while((sz.Height>size.Height&&linie>1)||toDelete)
						{
							if(napis[znaki-1]==' ')
							{
								toDelete=false;
							}
							else
							{
								toDelete=true;
							}
							znaki--;
							napis=napis.Remove(znaki,napis.Length-znaki);
							if(znaki==0||napis[znaki-1]=='\n')
							{
								break;
							}
							sz=g.MeasureString(napis,GraphicObjects.Font,w,GetStringFormat(i));
						}
						// A column counts as whole only when the text that fits matches exactly
						// what the first measurement reported.
						if(divlength==napis.Length)
						{
							printed[i].IsWhole=true;
						}
						else
						{
							whole=false;
							data.IsWhole=false;
						}
						// Drawing depends on the inherited drukuj field. The counters move forward
						// whether or not anything is drawn, so a pass without drawing still uses
						// up text.
						if(drukuj)
						{
							g.DrawString(napis,GraphicObjects.Font,GraphicObjects.Brush,
								new Rectangle(x1,y,w,size.ToSize().Height),GetStringFormat(i));
						}
						// znaki is the length after trimming, so the next page starts at the first
						// character that was not printed.
						printed[i].Characters+=znaki;
						printed[i].Lines+=linie;
					}

					if(!strings[i].Skip)
					{
						x1+=w;
						w=0;
					}
				}
			}
			if(drukuj)
			{
				DrawRectangles(g,x,y,data.PrintedSize.ToSize().Height);
			}
			return data;
		}

		/// <summary>
		/// Metoda do uzyskania szerokosci drukowanego napisu
		/// </summary>
		/// <param name="g">Contekst graficzny</param>
		/// <param name="height">Wysokosc obszaru</param>
		public override SizeF GetPrintSize(System.Drawing.Graphics g,int height)
		{
			if(printed==null)
			{
				return new SizeF(0,0);
			}
			SizeF sizet=new SizeF(0,0);
			Size s;
			int znaki,linie;
			for(int i=0;i<widths.Count;i++)
			{
				string napis=GetString(i,0,(int)printed[i].Characters);
				// Each column is measured at its own width, and the tallest remaining text sets
				// the returned size.
				SizeF size=g.MeasureString(napis,GraphicObjects.Font,new SizeF(widths[i],height),GetStringFormat(i),out znaki,out linie);
				s=size.ToSize();
				if(s.Height>sizet.ToSize().Height)
				{
					sizet=size;
				}
			}
			return sizet;
		}
	}

	/// <summary>
	/// Klasa przechowuje dane do drukowania zawartości kolumny z numeracją
	/// </summary>
	public sealed class StringContentData
	{
		/// <summary>
		/// Napis do wydrukowania
		/// </summary>
		public string napis;

		/// <summary>
		/// Format napisu do wydrukowania
		/// </summary>
		private System.Drawing.StringFormat format;

		/// <summary>
		/// Informacja czy ma pominąć wydrukowanie kolumny w danym wydruku
		/// </summary>
		private bool skip;

		/// <summary>
		/// Napis do wydrukowania
		/// </summary>
		public string Napis
		{
			get
			{
				return napis;
			}
			set
			{
				napis=value;
			}
		}

		/// <summary>
		/// Format napisu do wydrukowania
		/// </summary>
		public System.Drawing.StringFormat Format
		{
			get
			{
				return format;
			}
			set
			{
				format=value;
			}
		}

		/// <summary>
		/// Informacja czy ma pominąć wydrukowanie kolumny w danym wydruku
		/// </summary>
		public bool Skip
		{
			get
			{
				return skip;
			}
			set
			{
				skip=value;
			}
		}

		/// <summary>
		/// Konstruktor domyślny, ustawia pusty napis, ustawia górne centrum i nie skipuje
		/// </summary>
		public StringContentData()
		{
			napis="";
			// Text defaults to top-centre alignment unless a format is given.
			format=GraphicObjects.TopCenter;
			skip=false;
		}

		/// <summary>
		/// Konstruktor z napisem
		/// </summary>
		public StringContentData(string napis)
		{
			this.napis=napis;
			format=GraphicObjects.TopCenter;
			skip=false;
		}

		/// <summary>
		/// Konstruktor z formatem napisu
		/// </summary>
		public StringContentData(System.Drawing.StringFormat format)
		{
			napis="";
			this.format=format;
			skip=false;
		}

		/// <summary>
		/// Konstruktor z informacją czy ma pominąć wydruk kolumny
		/// </summary>
		public StringContentData(bool skip)
		{
			napis="";
			format=GraphicObjects.TopCenter;
			this.skip=skip;
		}

		/// <summary>
		/// Konstruktor z napisem i formatem rysowania napisu
		/// </summary>
		public StringContentData(string napis,System.Drawing.StringFormat format)
		{
			this.napis=napis;
			this.format=format;
			skip=false;
		}

		/// <summary>
		/// Konstruktor z napisem, formatem napisu i informacją czy ma pominąć wydruk kolumny
		/// </summary>
		public StringContentData(string napis,System.Drawing.StringFormat format,bool skip)
		{
			this.napis=napis;
			this.format=format;
			this.skip=skip;
		}
	}

	/// <summary>
	/// Kolekcja zawierająca pozycje danych wyróżnikowych dla kolumny wykorzystywane do drukowania ksiąg
	/// </summary>
	public sealed class StringContentDataCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Indexer
		/// </summary>
		public StringContentData this[int index]
		{
			get
			{
				return ((StringContentData)InnerList[index]);
			}
			set
			{
				// The setter inserts at the index rather than replacing, so later items shift up
				// by one.
				InnerList.Insert(index,value);
			}
		}

		/// <summary>
		/// Konstruktor domyślny
		/// </summary>
		public StringContentDataCollection()
		{
		}

		/// <summary>
		/// Metoda do dodawania napisu dla kolumny
		/// </summary>
		/// <param name="data">Opis kolumny do dodania</param>
		/// <returns>Index w kolekcji</returns>
		public int Add(StringContentData data)
		{
			return List.Add(data);
		}

		/// <summary>
		/// Metoda do usuwania napisu w kolumnie
		/// </summary>
		/// <param name="data">Opis kolumny do usunięcia</param>
		public void Remove(StringContentData data)
		{
			List.Remove(data);
		}
	}
}
