/*
 * Keeps the document date in a Word document variable named "documentdate", stored as text in
 * day-month-year order. Create parses that text back into Value, Zapisz writes it, Usun deletes
 * the variable, and WstawSlownie writes the date into a range both in words and as digits.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using FENLETEC.Classes;

namespace FENLETEC.Edytor.Doc
{
	public class ElData : Element
	{
		#region Właściwości

		private const string name = "documentdate";

		#endregion Właściwości

		#region Metody

		public ElData()
		{
			Type = TypElementu.Data;
			Value = new DateTime(1, 1, 1);
		}

		public DateTime Value;

		internal void Create(Word.Variable v)
		{
			// Z daty trzeba zapamiętać po prostu DateTime
			string data = v.Value;
			string[] fields = data.Split(new char[1]{'-'});
			if (fields.Length == 3)
			{
				// The text must split on '-' into exactly three fields, read as day, month and
				// year, which is the same "dd-MM-yyyy" layout Zapisz writes. Text with any other
				// number of fields leaves Value as it was.
				Value = new DateTime(Convert.ToInt32(fields[2]), Convert.ToInt32(fields[1]), Convert.ToInt32(fields[0]));
			}
		}

		public override void Clear()
		{
			Value = new DateTime(1, 1, 1);
		}

		public override void Zapisz()
		{
			// Year 1 is the cleared marker set by the constructor and by Clear, so a date that was
			// never set is not written.
			if (Value.Day > 0 && Value.Month > 0 && Value.Year > 1)
			{
				addVariable(name, Value.ToString("dd-MM-yyyy"));
			}
		}

		public override void Usun()
		{
			delVariable(name);
		}

		internal void WstawSlownie(Word.Range r)
		{
			// Format daty liczbowej z separatorem z konfiguracji
			string separator = FENLETEC.Classes.Configuration.EdytorConfiguration.Edytor.DateSeparator;
			string formatDaty = "dd" + separator + "MM" + separator + "yyyy";
			
			if (Classes.Configuration.EdytorConfiguration.Edytor.DateAfter)
			{
				r.Text = "(" + Value.ToString(formatDaty) + ") " + Utils.dateInWords(Value);
			}
			else
			{
				r.Text = Utils.dateInWords(Value) + " (" + Value.ToString(formatDaty) + ")";
			}
		}

		public static bool IsSameType(string na)
		{
			if (na.IndexOf(name) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion Metody
	}
}
