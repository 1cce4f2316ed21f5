using System;

namespace FENLETEC.Edytor.Doc
{
	/// <summary>
	/// Obsługa element zastępca notariusza
	/// </summary>
	public class ElZastepca : ElNotariusz
	{
		/// <summary>
		/// This private constant hides the base name, so Zapisz and Usun must stay overridden. The
		/// base versions would write and delete "uslugodawca" instead.
		/// </summary>
		private const string name = "zastepca";

		#region Metody

		/// <summary>
		/// Zapisuje dane do dokumentu .doc. Wykorzytuje zmienne dokumentu. Nazwy do zapisu pobierane s z tabeli name
		/// </summary>
		public override void Zapisz()
		{
			if (Id > -1)
			{
				addVariable(name, (int)Id);
			}
		}
		/// <summary>
		/// Usuwa zastępcę notariusza z dokumentu
		/// </summary>
		public override void Usun()
		{
			delVariable(name);
		}

		/// <summary>
		/// Sprawdza czy podana nazwa zmiennej pasuje do typu ElZastepca
		/// </summary>
		/// <param name="na">Nazwa zmiennej w dokumencie</param>
		/// <returns>True jak zgodna z nazewnictwem Zastępcy</returns>
		public static bool IsSameType(string na)
		{
			if (na.IndexOf(name) == 0)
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
