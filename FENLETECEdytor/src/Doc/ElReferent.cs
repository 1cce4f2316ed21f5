using System;

namespace FENLETEC.Edytor.Doc
{
    /// <summary>
    /// Element dokumentu ElRefeerent. Obsługa elementu. 
    /// </summary>
	public class ElReferent : ElNotariusz
    {
		/// <summary>
		/// Shadows the base constant. Without the overrides below, the base Zapisz and Usun would
		/// act on the notary variable, not on "referent".
		/// </summary>
		private const string name = "referent";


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
		/// Usuwa refernta notariusza z dokumentu
		/// </summary>
		public override void Usun()
		{
			delVariable(name);
		}

		/// <summary>
		/// Sprawdza czy podana nazwa zmiennej pasuje do typu ElReferent
		/// </summary>
		/// <param name="na">Nazwa zmiennej w dokumencie</param>
		/// <returns>True jak zgodna z nazewnictwem Referenta</returns>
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
