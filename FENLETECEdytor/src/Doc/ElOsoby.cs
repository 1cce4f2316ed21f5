using System;
using System.Collections;
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Osoby aktu, odczytane z zakładek dokumentu lub dodane poleceniami.
	/// </summary>
	public class ElOsoby : IEnumerable
	{
		private List<ElOsoba> osoby = new List<ElOsoba>();

		// Ostatni nadany numer osoby
		private int ostatniNr;

		public ElOsoby()
		{
		}

		public int Count
		{
			get { return osoby.Count; }
		}

		public ElOsoba this[int i]
		{
			get { return osoby[i]; }
			set { osoby[i] = value; }
		}

		/// <summary>
		/// Osoba bez numeru dostaje kolejny, wyższy od wszystkich odczytanych.
		/// </summary>
		public void Add(ElOsoba o)
		{
			if (o.Nr == 0)
			{
				o.Nr = ++ostatniNr;
			}
			osoby.Add(o);
		}

		public void Remove(ElOsoba o)
		{
			osoby.Remove(o);
		}

		public void Clear()
		{
			osoby.Clear();
			ostatniNr = 0;
		}

		/// <summary>
		/// Dokłada część osoby z zakładki, tworząc osobę o tym numerze przy pierwszej części.
		/// </summary>
		public void AddBookmark(Word.Bookmark b)
		{
			string czesc;
			int nr = ElOsoba.Numer(b.Name, out czesc);
			ElOsoba o = Find(nr);
			if (o == null)
			{
				o = new ElOsoba();
				o.Nr = nr;
				osoby.Add(o);
				ostatniNr = Math.Max(ostatniNr, nr);
			}
			o.AddPart(czesc, b.Range);
		}

		/// <summary>
		/// Usuwa z listy osoby bez którejś z trzech części.
		/// </summary>
		public void ClearWithErrors()
		{
			osoby.RemoveAll(o => o.Nr == 0 || o.ImieRange == null || o.NazwiskoRange == null || o.TextRange == null);
		}

		/// <summary>
		/// Osoby, których części dotyka r, tracą zakładki i wypadają z listy; tekst zostaje.
		/// </summary>
		public void DelInRange(Word.Range r)
		{
			foreach (ElOsoba o in osoby.FindAll(o => o.PartInRange(r)))
			{
				o.UsunZakladki();
				osoby.Remove(o);
			}
		}

		public ElOsoba Find(int nr)
		{
			return osoby.Find(o => o.Nr == nr);
		}

		public IEnumerator GetEnumerator()
		{
			return osoby.ToArray().GetEnumerator();
		}
	}
}
