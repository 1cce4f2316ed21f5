using System;
using System.Collections;
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Paragrafy aktu, odczytane z zakładek dokumentu lub dodane poleceniami.
	/// </summary>
	public class ElParagrafy : IEnumerable
	{
		private List<ElParagraf> paragrafy = new List<ElParagraf>();

		// Ostatni nadany numer paragrafu
		private int ostatniNr;

		public int Count
		{
			get { return paragrafy.Count; }
		}

		public ElParagraf this[int i]
		{
			get { return paragrafy[i]; }
			set { paragrafy[i] = value; }
		}

		/// <summary>
		/// Paragraf bez numeru dostaje kolejny, wyższy od wszystkich odczytanych.
		/// </summary>
		public void Add(ElParagraf p)
		{
			if (p.Nr == 0)
			{
				p.Nr = ++ostatniNr;
			}
			paragrafy.Add(p);
		}

		public void Remove(ElParagraf p)
		{
			paragrafy.Remove(p);
		}

		public void Clear()
		{
			paragrafy.Clear();
			ostatniNr = 0;
		}

		public void AddBookmark(Word.Bookmark b)
		{
			ElParagraf p = new ElParagraf();
			p.Create(b);
			paragrafy.Add(p);
			ostatniNr = Math.Max(ostatniNr, p.Nr);
		}

		/// <summary>
		/// Usuwa z listy paragrafy bez numeru w nazwie zakładki.
		/// </summary>
		public void ClearWithErrors()
		{
			paragrafy.RemoveAll(p => p.Nr == 0 || p.Range == null);
		}

		public ElParagraf Find(int nr)
		{
			return paragrafy.Find(p => p.Nr == nr);
		}

		public IEnumerator GetEnumerator()
		{
			return paragrafy.ToArray().GetEnumerator();
		}
	}
}
