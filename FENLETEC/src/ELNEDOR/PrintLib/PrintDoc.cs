using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;

namespace ELNEDOR.PrintLib
{
	/// <summary>
	/// Класс данных для печати
	/// </summary>
	public class PrintDoc
	{
		private PrintSquare allDataPS;			// Квадрат со ВСЕМ содержимым одной страницы 
		private PrintSquare everyPagePS;		// Квадрат с ЧАСТЬЮ содержимого одной страницы
		private PrintSquare szablonPs;			// архетипический (шаблон) квадрат для печати

		// Динамические объекты, привязываемые к каждой генерируемой странице, для передачи во вне
		private List<PrintSquare> tablesOnPagePS;
		private List<PrintSquare> autoYOnPagePS;
		private List<PrintSquare> autoYDOnPagePS;

		private PrintSquare allDataBPS;			// То же для листа Б
		private PrintSquare everyPageBPS;
		private List<PrintSquare> tablesOnPageBPS;
		private List<PrintSquare> autoYOnPageBPS;
		private List<PrintSquare> autoYDOnPageBPS;

		private PrintSquare psBTemp;					// Временный объект для извлечения страниц "B"
		private bool lastBPage;                         // true, если достигли последней страницы формы

		private System.Drawing.Printing.PrintDocument pDoc;	// Стандартный объект печати С#


		private int currPage;					// текущая формируемая страница
		private bool hasMorePages;              // Есть ли еще страницы
		private bool firstEmpty;                // пустая страница перед формой ещё не выведена в этом прогоне

		public PrintSettings PrintSettings;


		/// <summary>
		/// Объект ПРИНТЕР
		/// </summary>
		public System.Drawing.Printing.PrinterSettings PrinterSettings
		{
			get
			{
				return pDoc.PrinterSettings;
			}
			set
			{
				pDoc.PrinterSettings = value;
			}
		}

		

		/// <summary>
		/// Устанавливает архетипический (шаблон) квадрат для печати
		/// </summary>
        public PrintSquare Szablon
        {
            get
            {
                return szablonPs;
            }
            set
            {
                szablonPs = value;
                // Если установлен шаблон А+Б, то автоматически устанавливаем их содержимое    
                if (szablonPs.SquareType == SquareType.PagesAB)
                {
                    allDataPS = ((ABPagePS)value).PageA;
                    allDataBPS = ((ABPagePS)value).PageB;
                }
                else
                {
                    allDataPS = value;
                }
            }
        }

		/// <summary>
		/// Конструктор
		/// </summary>
		public PrintDoc()
		{
			pDoc = new System.Drawing.Printing.PrintDocument();
			PrintSettings = new PrintSettings();
			pDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pDoc_PrintPage);
			pDoc.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pDoc_BeginPrint);
			pDoc.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.pDoc_EndPrint);
		}

		/// <summary>
		/// Each run (preview or print) starts anew: page counter, cached layout and B sheet are reset,
		/// and the pages are taken from a copy of the bound data, so a second run gets all of it again.
		/// </summary>
		private void pDoc_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			currPage = 0;
			everyPagePS = null;
			everyPageBPS = null;
			psBTemp = null;
			lastBPage = false;
			firstEmpty = PrintSettings.FirstEmpty;
			allDataPS = (PrintSquare)allDataPS.Clone();
			if (allDataBPS != null) allDataBPS = (PrintSquare)allDataBPS.Clone();
		}

		/// <summary>
		/// The bound data is taken back from the template, untouched by the run.
		/// </summary>
		private void pDoc_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			Szablon = szablonPs;
		}


		/// <summary>
		/// Обработчик события печати страницы стандартным печатным сервисом C#
		/// </summary>
		private void pDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// The FirstEmpty setting emits one blank page before the form. Clearing the run's flag
			// first makes this happen only once per run, and HasMorePages = true makes the print
			// service call back for the real first page.
			if (firstEmpty)
			{
				firstEmpty = false;
				e.HasMorePages = true;
				return;
			}
			// Устанавливаем ширину и высоту, выделенные под одну страницу
			szablonPs.Width = e.PageBounds.Width;
			szablonPs.Height = e.PageBounds.Height;
			PaintNextPage(e.Graphics);
			// # Если у алгоритма есть еще страницы - сообщаем о них стандартному сервису печати C#
			e.HasMorePages = (hasMorePages);
		}

		/// <summary>
		/// Устанавливает все требуемые размеры 
		/// </summary>
		public void ustawSzablony(System.Drawing.Graphics g)
		{
			// This works on a copy, so the template itself keeps its content.
			everyPagePS = (PrintSquare)szablonPs.Clone();
			everyPagePS.ResetSizes();

			tablesOnPagePS = everyPagePS.FindSquareOfType(SquareType.TableData);
			foreach (PrintSquare ps in tablesOnPagePS)
			{
				// Table areas on the per-page copy are emptied so each page starts without rows.
				ps.Childrens.Clear();
			}
			autoYOnPagePS = everyPagePS.FindSquareOfType(SquareType.AutoSizeY);
			for (int i = 0; i < autoYOnPagePS.Count; i++)
			{
				// The clone is taken before the children are cleared. The list then keeps a full
				// copy while the square inside the everyPagePS tree is emptied.
				PrintSquare z = (PrintSquare)autoYOnPagePS[i].Clone();
				autoYOnPagePS[i].Childrens.Clear();
				autoYOnPagePS[i] = z;
			}
			if (allDataPS != null)
			{
				autoYDOnPagePS = allDataPS.FindSquareOfType(SquareType.AutoSizeY);
			}
		}

        public PrintSquare GeneratePage(System.Drawing.Graphics g)
		{
			// Only OnePage and PagesAB templates produce pages. Any other type returns null, which
			// PaintNextPage does not guard against.
			if (szablonPs.SquareType == SquareType.OnePage)
				// Если целый квадрат - то возвращаем его самого
			{
				// Устанавливаем параметры форма печати "A"
				if (currPage == 0)
				{
					currPage = PrintSettings.FirstPageNumber;
				}
				// The empty page layout is built once a run and reused. Every page is a clone of it.
				if (everyPagePS == null)
				{
					everyPagePS = (OnePagePS)szablonPs.Clone();
					List<PrintSquare> auto = everyPagePS.FindSquareOfType(SquareType.AutoSizeY);
					foreach (PrintSquare ps in auto)
					{
						ps.Childrens.Clear();
					}
					List<PrintSquare> table = everyPagePS.FindSquareOfType(SquareType.TableData);
					foreach (PrintSquare ps in table)
					{
						ps.Childrens.Clear();
					}

					//Если прошивка страниц слева - прибавляем к левому полю еще и ширину прошивки
					if (PrintSettings.PageBind == BindType.Left)
					{
                        ((OnePagePS)everyPagePS).PageMargins.Left += 30;
					}

					everyPagePS.ResetSizes();
				}
				PrintSquare result = (PrintSquare)everyPagePS.Clone();
				//Левая прошивка
				if (PrintSettings.PageBind == BindType.Left)
				{
					// Odd pages keep the base margins, which already hold the binding on the left.
					// Even pages move 30 from the left to the right margin. For example, with a
					// base left of L+30, an even page gets left L and right R+30.
					if (currPage == 0)
					{
						currPage = PrintSettings.FirstPageNumber;
					}
					else if (currPage == 1)
					{
						//первую страницу не меняем
					}
					else if (currPage % 2 == 0)
					{
                        ((OnePagePS)result).PageMargins.Right += 30;
                        ((OnePagePS)result).PageMargins.Left -= 30;
					}
				}
				// Получаем величину блока на странице
				hasMorePages = false;
				// tList and list are matched by index. The template and the data square must
				// contain the same AutoSizeY areas in the same order.
				List<PrintSquare> tList = result.FindSquareOfType(SquareType.AutoSizeY);
				List<PrintSquare> list = allDataPS.FindSquareOfType(SquareType.AutoSizeY); // тут будет лежать вся таблица БД
				for (int i = 0; i < tList.Count; i++)
				{
					// The data area takes the size of the page area before GetPage, so the rows it
					// hands out fit that page.
					list[i].Width = tList[i].Width;
					list[i].Height = tList[i].Height;
                    // GetPage takes this page's rows out of the data square. Children left in
                    // list[i] afterwards mean the data is not exhausted.
                    PrintSquare temp = ((IPageableSquare)list[i]).GetPage(g);
					// A null or empty result leaves the page area empty rather than clearing it.
					if (temp != null && temp.Childrens.Count > 0)
					{
						tList[i].Childrens = temp.Childrens;
					}
					// hasMorePages is true if any one area still has rows, so a page is emitted
					// until every area is drained.
					if (list[i].Childrens.Count > 0)
					{
						hasMorePages = true;
					}
				}
				// Sizes are recomputed from the new content before positions, because positions
				// depend on sizes.
				result.ResetSizes();
				result.ResetPositions();
				// BindVars is applied after layout, so the page number replaces the placeholder on
				// this page only.
				result.BindVars(currPage.ToString(), "<VarPageNumber>");
				currPage++;
				return result;
			}
			else if (szablonPs.SquareType == SquareType.PagesAB)
			{ // если библиотека ссылается на форму А+Б?

				if (currPage == 0)
				{
					currPage = PrintSettings.FirstPageNumber;
				}
				if (everyPagePS == null)
				{// если страница отсутствует (ни А, ни Б?))) то устанавливаем для них значения
					// A and B are laid out from separate copies of the template halves. Their data
					// areas are cleared so each sheet starts empty.
					everyPagePS = (PrintSquare)((ABPagePS)szablonPs).PageA.Clone();
					everyPageBPS = (PrintSquare)((ABPagePS)szablonPs).PageB.Clone();
					List<PrintSquare> auto = everyPagePS.FindSquareOfType(SquareType.AutoSizeY);
					List<PrintSquare> auto2 = everyPageBPS.FindSquareOfType(SquareType.AutoSizeY);
					foreach (PrintSquare ps in auto)
					{
						ps.Childrens.Clear();
					}
					foreach (PrintSquare ps in auto2)
					{
						ps.Childrens.Clear();
					}
					everyPagePS.ResetSizes();
					everyPageBPS.ResetSizes();
				}
				PrintSquare result = (PrintSquare)everyPagePS.Clone(); // Копируем на обе библиотеки в переменную 
				PrintSquare result2 = (PrintSquare)everyPageBPS.Clone();// значения таблицы каждой из них
				hasMorePages = false;
				List<PrintSquare> resList = result.FindSquareOfType(SquareType.AutoSizeY);
				// list and list2 are matched with resList by index. All four lists must hold the
				// same number of AutoSizeY areas in the same order.
				List<PrintSquare> list = allDataPS.FindSquareOfType(SquareType.AutoSizeY); // тут будет лежать вся таблица БД
				List<PrintSquare> resList2 = result2.FindSquareOfType(SquareType.AutoSizeY);
				List<PrintSquare> list2 = allDataBPS.FindSquareOfType(SquareType.AutoSizeY);
				for (int i = 0; i < resList.Count; i++)
				{
					list[i].Width = resList[i].Width; // заполняем пустое пространство библиотеки, полученное из класс-конвертера
					list[i].Height = resList[i].Height;// нашей информацией
					list2[i].Width = resList2[i].Width;
					list2[i].Height = resList2[i].Height;
					// GetPages splits the A and B data together, so row k on sheet A pairs with
					// row k on sheet B. temp[0] is for A and temp[1] for B.
					PrintSquare[] temp = ((IPageableSquare)list[i]).GetPages(list2[i], g);// Количество строк на странице в зависимости
					// от размеров шрифта и размера области просмотра
					if (temp[0] != null && temp[0].Childrens.Count > 0)
					{// если наш листок формы уже не становится пустым то разместим там информацию
						resList[i].Childrens = temp[0].Childrens;
						resList2[i].Childrens = temp[1].Childrens;
					}
					// Only the A data decides whether more pages remain.
					if (list[i].Childrens.Count > 0)
					{
						hasMorePages = true; // повторяем, пока таблица не будет размещена полностью
					}

				}

				result.ResetSizes();
				result.ResetPositions();
				result2.ResetSizes();
				result2.ResetPositions();
				// Записываем в лист А и Б полученные страницы
				result.BindVars((currPage).ToString() + "A", "<VarPageNumberA>");
				result2.BindVars((currPage).ToString() + "B", "<VarPageNumberB>");
				result.BindVars(((currPage * 2) - 1).ToString(), "<VarPageNumber>");
				result2.BindVars(((currPage * 2)).ToString(), "<VarPageNumber>");
                currPage++;
				// The wrapper holds A then B. PaintNextPage relies on this order and on there
				// being exactly two children.
				PrintSquare pageAB = new PrintSquare();
                pageAB.Childrens.AddRange(new PrintSquare[] { result, result2 });
                return pageAB;
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// Печатает документ с заданными установками
		/// </summary>
		public void Print()
		{
			ApplyPrintSettings();
			pDoc.Print();			
		}

		/// <summary>
		/// Hands the chosen printer, orientation, paper size, paper source and margins to the document.
		/// </summary>
		private void ApplyPrintSettings()
		{
			// Orientation must be set before Print, because page bounds are taken from
			// DefaultPageSettings when each page is printed.
			pDoc.DefaultPageSettings.Landscape = PrintSettings.Landscape;
			if (PrintSettings.PrinterSelected != "") pDoc.PrinterSettings.PrinterName = PrintSettings.PrinterSelected;
			pDoc.DefaultPageSettings.PaperSize = PrintSettings.PaperSize ?? pDoc.DefaultPageSettings.PaperSize;
			pDoc.DefaultPageSettings.PaperSource = PrintSettings.PaperSource;
			pDoc.DefaultPageSettings.Margins = PrintSettings.Margins ?? pDoc.DefaultPageSettings.Margins;
		}

		/// <summary>
		/// Выводит диалог предварительного просмотра
		/// </summary>
		public void Preview()
		{
			System.Windows.Forms.PrintPreviewDialog pre = new System.Windows.Forms.PrintPreviewDialog();
			pre.Document = pDoc;
			ApplyPrintSettings();
			pre.ShowDialog();
			pre.Dispose();
		}

		/// <summary>
		/// Показывает окно настроек печати
		/// </summary>
		public void ShowPrintSettingsForm()
		{
			PrintSetupForm frm = new ELNEDOR.PrintLib.PrintSetupForm(
				PrintSettings);
			frm.ShowDialog();
			frm.Dispose();
		}



		/// <summary>
		/// Занимает все таблицы указанного квадрата
		/// </summary>
		public void BindTable(DataTable dt, string name)
		{
			// The data goes into allDataPS, so Szablon must be set first. With an A+B template,
			// only sheet A receives it here.
			allDataPS.BindTab(dt, name);
		}

		public void BindText(string text, string name)
		{
			allDataPS.BindText(text, name);
		}

		/// <summary>
		/// Рисует следующую страницу.
		/// </summary>
		internal bool PaintNextPage(System.Drawing.Graphics g)
		{
			//С В О Й С Т В О     P A G E B   

			/*
			 * Чтобы рисовать страницу B на странице 2 - присваиваем комбинированную страницу page
			 * атрибуту PageBTemp
			 */
			if (psBTemp != null)
			{
				// Each print-service call paints one physical page. The B sheet kept from the
				// previous call is printed here, before any new data is generated.
				psBTemp.Paint(g);
				psBTemp = null;
				// lastBPage is set only when the A sheet was the last one. Stopping here ends the
				// job right after its B sheet.
				if (lastBPage)
				{
					hasMorePages = false;
				}
				return true;

			}

			PrintSquare returnValue = GeneratePage(g);
            /* Если GeneratePage вернул один квадрат, то вычисляем количество 
			 * дочерних квадратов в нем, и, если == 1, значит это страница A (B)
			 * если еще 2, значит это комбинированная страница 
			 */
            if (returnValue.Name != "OnePagePS")
            {
                if (returnValue.Childrens.Count == 2)
                {// Если страниц 2, рисуем первую, вторую запоминаем и обещаем, что после
                    // второй страницы рисовать больше нечего
                    returnValue.Childrens[0].Paint(g);
                    psBTemp = returnValue.Childrens[1];
                    // The data ran out on sheet A, but sheet B still needs its own page. So one
                    // more page is requested and the stop is deferred.
                    if (hasMorePages == false)
                    {
                        lastBPage = true;
                        hasMorePages = true;
                    }
                    return true;
                }
            }
            else // если страница всего 1, продолжаем как обычно
            {
                returnValue.Paint(g);
                return true;
            }

            // A wrapper without exactly two children paints nothing.
            return false;
		}
		
	}
}
