using System;
using System.Collections;
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Opłaty aktu, odczytane z zakładek i zmiennych dokumentu lub dodane poleceniami. Kolorowanie:
	/// grupy podświetleniem, rodzaje kolorem czcionki.
	/// </summary>
	public class ElOplaty : IEnumerable
	{
		private List<ElOplata> oplaty = new List<ElOplata>();

		// Ostatnio nadane numer opłaty i grupa
		private int ostatniNr;
		private int ostatniaGr;

		private static readonly Word.WdColorIndex[] koloryGrup = { Word.WdColorIndex.wdYellow, Word.WdColorIndex.wdBrightGreen,
			Word.WdColorIndex.wdTurquoise, Word.WdColorIndex.wdPink, Word.WdColorIndex.wdGray25 };
		// Kolejno wg RodzajOplaty
		private static readonly Word.WdColorIndex[] koloryRodzajow = { Word.WdColorIndex.wdViolet, Word.WdColorIndex.wdTeal,
			Word.WdColorIndex.wdGreen, Word.WdColorIndex.wdDarkRed, Word.WdColorIndex.wdBlue, Word.WdColorIndex.wdRed,
			Word.WdColorIndex.wdTurquoise, Word.WdColorIndex.wdBlack, Word.WdColorIndex.wdAuto };

		public int Count
		{
			get { return oplaty.Count; }
		}

		public ElOplata this[int i]
		{
			get { return oplaty[i]; }
			set { oplaty[i] = value; }
		}

		/// <summary>
		/// Opłata bez numeru dostaje kolejny wolny w dokumencie, bez grupy (Gr 0) nową grupę.
		/// </summary>
		public void Add(ElOplata o)
		{
			if (o.Nr == 0)
			{
				do
				{
					o.Nr = ++ostatniNr;
				} while (Element.dokument.Bookmarks.Exists("oplata" + o.Nr + "_" + ElOplatyPartType.TEXT));
			}
			if (o.Gr == 0)
			{
				o.Gr = ++ostatniaGr;
			}
			oplaty.Add(o);
		}

		public void Remove(ElOplata o)
		{
			oplaty.Remove(o);
		}

		public void Clear()
		{
			oplaty.Clear();
			ostatniNr = 0;
			ostatniaGr = 0;
		}

		public void AddBookmark(Word.Bookmark b)
		{
			string czesc;
			Znajdz(ElOplata.Numer(b.Name, out czesc)).AddPart(czesc, b.Range);
		}

		public void AddVariable(Word.Variable v)
		{
			string czesc;
			Znajdz(ElOplata.Numer(v.Name, out czesc)).AddVariable(v);
		}

		// Opłata o numerze nr; przy pierwszej części tworzona
		private ElOplata Znajdz(int nr)
		{
			ElOplata o = oplaty.Find(x => x.Nr == nr);
			if (o == null)
			{
				o = new ElOplata();
				o.Nr = nr;
				oplaty.Add(o);
			}
			return o;
		}

		/// <summary>
		/// Usuwa z listy opłaty bez tekstu, kwoty lub zmiennej.
		/// </summary>
		public void ClearWithErrors()
		{
			oplaty.RemoveAll(o => o.Nr == 0 || o.TextRange == null || o.KwotaRange == null || !o.Zmienna);
		}

		/// <summary>
		/// Ustawia liczniki za najwyższym odczytanym numerem i grupą, żeby nowe opłaty i grupy nie
		/// powtórzyły odczytanych.
		/// </summary>
		public void Przenumeroj()
		{
			foreach (ElOplata o in oplaty)
			{
				ostatniNr = Math.Max(ostatniNr, o.Nr);
				ostatniaGr = Math.Max(ostatniaGr, o.Gr);
			}
		}

		public void SortByLocation()
		{
			oplaty.Sort((a, b) => a.TextRange.Start.CompareTo(b.TextRange.Start));
		}

		/// <summary>
		/// Opłaty, których tekstu lub kwoty dotyka r.
		/// </summary>
		public List<ElOplata> Find(Word.Range r)
		{
			return oplaty.FindAll(o => o.PartInRange(r));
		}

		/// <summary>
		/// Opłaty, których dotyka r, tracą zakładki i zmienną i wypadają z listy; tekst zostaje.
		/// </summary>
		public void DelInRange(Word.Range r)
		{
			foreach (ElOplata o in Find(r))
			{
				o.Usun();
				oplaty.Remove(o);
			}
		}

		/// <summary>
		/// Koloruje grupy i rodzaje tak, jak każą ustawienia; wyłączone zdejmuje.
		/// </summary>
		public void PokolorojOplaty()
		{
			if (EdytorConfiguration.Edytor.ZaznaczajGrupyOplat)
			{
				PokolorojGrupy();
			}
			else
			{
				WylaczKolorowanieGrup();
			}
			if (EdytorConfiguration.Edytor.ZaznaczarRodzajeOplat)
			{
				PokolorujRodzaje();
			}
			else
			{
				WylaczKolorowanieRodzajow();
			}
		}

		public void PokolorojGrupy()
		{
			foreach (ElOplata o in oplaty)
			{
				Koloruj(o, koloryGrup[(Math.Max(o.Gr, 1) - 1) % koloryGrup.Length], null);
			}
		}

		public void PokolorujRodzaje()
		{
			foreach (ElOplata o in oplaty)
			{
				Koloruj(o, null, koloryRodzajow[(int)o.Rodzaj]);
			}
		}

		public void WylaczKolorowanie()
		{
			WylaczKolorowanieGrup();
			WylaczKolorowanieRodzajow();
		}

		public void WylaczKolorowanieGrup()
		{
			foreach (ElOplata o in oplaty)
			{
				Koloruj(o, Word.WdColorIndex.wdNoHighlight, null);
			}
		}

		public void WylaczKolorowanieRodzajow()
		{
			foreach (ElOplata o in oplaty)
			{
				Koloruj(o, null, Word.WdColorIndex.wdAuto);
			}
		}

		// Podświetlenie i kolor czcionki tekstu i kwoty; null zostawia bez zmian
		private static void Koloruj(ElOplata o, Word.WdColorIndex? tlo, Word.WdColorIndex? kolor)
		{
			foreach (Word.Range r in new Word.Range[] { o.TextRange, o.KwotaRange })
			{
				if (tlo != null)
				{
					r.HighlightColorIndex = tlo.Value;
				}
				if (kolor != null)
				{
					r.Font.ColorIndex = kolor.Value;
				}
			}
		}

		public IEnumerator GetEnumerator()
		{
			return oplaty.ToArray().GetEnumerator();
		}
	}
}
