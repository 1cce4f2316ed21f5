using System;

namespace FENLETEC.Classes.Attributes
{
	/// <summary>
	/// Grupy makr w drzewie skrotow klawiszowych ustawien edytora. Nazwy, ktorymi makra sa
	/// oznaczone w AKT3KBUtils (Opłata, AKT, Operacje), sa drugimi nazwami grup Oplata, Tytul
	/// i Inne.
	/// </summary>
	public enum GrupaEn
	{
		Data,
		Oplata,
		Osoba,
		Paragraf,
		Tekst,
		Tytul,
		Inne,
		Opłata = Oplata,
		AKT = Tytul,
		Operacje = Inne
	}

	/// <summary>
	/// Oznacza metode dostepna w Wordzie jako makro, z nazwa pokazywana uzytkownikowi i grupa.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class VBMacroAttribute : Attribute
	{
		private bool enableMacro;
		private string friendlyName;
		private GrupaEn grupa;

		public VBMacroAttribute(bool enableMacro, string friendlyName, GrupaEn grupa)
		{
			this.enableMacro = enableMacro;
			this.friendlyName = friendlyName;
			this.grupa = grupa;
		}

		public bool EnableMacro { get { return enableMacro; } }
		public string FriendlyName { get { return friendlyName; } }
		public GrupaEn Grupa { get { return grupa; } }
	}
}
