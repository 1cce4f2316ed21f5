using System;
using System.Collections.Generic;
using Word = Microsoft.Office.Interop.Word;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Definiuje element statystyka aktu
	/// </summary>
	public class ElStatystyka : Element
	{

		#region Właściwości

		/// <summary>
		/// -1 means there is no main statistic, and Zapisz then skips it.
		/// </summary>
		private int mainStatNr = -1;

		private List<int> elseStatNr;

		private const string mainSName = "mainStat";
		private const string elseSName = "stat";

		public int Glowna 
		{
			get { return mainStatNr; }
			set { mainStatNr = value; }
		}

		public List<int> Inne
		{
			get { return elseStatNr; }
			set { elseStatNr = value; }
		}
		#endregion Właściwości

		#region Metody

        /// <summary>
        /// Inicjalizator obiektu statystyki. 
        /// </summary>
		public ElStatystyka()
		{
			Type = TypElementu.Statystyka;
			// Numery dodatkowych statystyk
			elseStatNr = new List<int>();
		}

        /// <summary>
        /// Dodaje wartość odczytaną ze zmiennej w dokumencie Word, odpowiednio główną lub dodatkową. 
        /// </summary>
        /// <param name="v">Referencja do zmiennej dokumentu.</param>
		internal void Add(Word.Variable v)
		{
			// The value must parse as an int, or Convert throws. Names matching neither prefix are
			// ignored.
			if (v.Name.IndexOf(mainSName) == 0)
			{
				// Główna statystyka
				this.mainStatNr = Convert.ToInt32(v.Value);
			}
			else if (v.Name.IndexOf(elseSName) == 0)
			{
				// Dodatkowe statystyki
				this.elseStatNr.Add(Convert.ToInt32(v.Value));
			}
		}
		/// <summary>
		/// Czyści pola obiektu, tak jak by nie istniał
		/// </summary>
		public override void Clear()
		{
			mainStatNr = -1;
			elseStatNr.Clear();
		}
		/// <summary>
		/// Zapisuje dane do dokumentu .doc. Wykorzytuje zmienne dokumentu. Nazwy tworzone indywidualnie przy dodawaniu
		/// </summary>
		public override void Zapisz()
		{
			if (mainStatNr > -1)
			{
				// The name is the prefix plus the number padded to two digits. For example, main 5
				// gives "mainStat05" and other 123 gives "stat123". The variable's value is the
				// same number.
				addVariable(mainSName + mainStatNr.ToString().PadLeft(2, '0') , mainStatNr);
			}
			foreach (int s in elseStatNr)
			{
				addVariable(elseSName + s.ToString().PadLeft(2, '0'), s);
			}
		}
		/// <summary>
		/// Usuwa statystykę z dokumentu word
		/// </summary>
		public override void Usun()
		{
			// Deletes every variable whose name starts with either prefix, whatever this object
			// holds. Fields are reset only by Clear.
			foreach (Word.Variable v in dokument.Variables)
			{
				if (IsSameType(v.Name))
				{
					v.Delete();
				}
			}
		}
		/// <summary>
		/// Sprawdza czy podana nazwa zmiennej pasuje do typu ElStatystyka
		/// </summary>
		/// <param name="name">Nazwa zmiennej w dokumencie</param>
		/// <returns>True jak zgodna z nazewnictwem Statystyk</returns>
		public static bool IsSameType(string name)
		{
			// Any name starting with "stat" counts, so GetType must keep this check ahead of any
			// type whose names could begin that way.
			if (name.IndexOf(mainSName) == 0 || name.IndexOf(elseSName) == 0)
			{
				return true;
			} else
			{
				return false;
			}
		}

		#endregion Metody
	}
}
