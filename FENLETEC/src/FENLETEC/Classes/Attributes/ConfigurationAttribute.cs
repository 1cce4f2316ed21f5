/*
 * Gives a property the XML element name and the kind, element or group, that ConfigurationBase
 * uses to write and read it. Values are converted according to the property's CLR type; the
 * element type is not consulted there.
 */
using System;

namespace FENLETEC.Classes.Attributes
{
	/// <summary>
	/// Oznacza wlasciwosc zapisywana w pliku ustawien jako element XML o podanej nazwie.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ConfigurationAttribute : Attribute
	{
		public enum ConfigurationType { Element, Group }
		public enum ElementType { Boolean, Character, Numeric, Currency, Enum, None }

		private string nazwa;
		private ConfigurationType typ;
		private ElementType typElementu;

		public ConfigurationAttribute(string nazwa, ConfigurationType typ, ElementType typElementu)
		{
			this.nazwa = nazwa;
			this.typ = typ;
			this.typElementu = typElementu;
		}

		public string Nazwa { get { return nazwa; } }
		public ConfigurationType Typ { get { return typ; } }
		public ElementType TypElementu { get { return typElementu; } }
	}
}
