using System;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Reprezentacja obiektu "Notariusz" w dokumencie akt notarialny. Zmienna w dokumencie Word.
	/// </summary>
	public class ElNotariusz : Element
	{
		/// <summary>
		/// The Id is saved as this variable, and -1 means no notary is set.
		/// </summary>
		private const string name = "uslugodawca";

        /// <summary>
        /// Klasa informacji o notariuszu w dokumencie.
        /// </summary>
		public ElNotariusz()
		{
			Type = TypElementu.Notariusz;
		}

        /// <summary>
        /// Ustawia ID notariusza.
        /// </summary>
        /// <param name="id">Nowe ID notariusza</param>
		internal void Create(int id)
		{
			Id = id;
		}

		public long Id = -1;

		public override void Clear()
		{
			Id = -1;
		}
		public override void Zapisz()
		{
			if (Id > -1)
			{
				// The long Id is narrowed to int. In an unchecked context, values outside the int
				// range wrap.
				addVariable(name, (int)Id);
			}
		}
		public override void Usun()
		{
			delVariable(name);
		}
		public static bool IsSameType(string na)
		{
			// Prefix match, so any name beginning with "uslugodawca" is a notary.
			if (na.IndexOf(name) == 0)
			{
				return true;
			} else
			{
				return false;
			}
		}
	}
}
