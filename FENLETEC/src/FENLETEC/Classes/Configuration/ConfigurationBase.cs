using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Podstawa grup ustawien: wlasciwosci oznaczone atrybutem Configuration sa zapisywane jako
	/// elementy XML, a grupy jako elementy z dziecmi.
	/// </summary>
	public abstract class ConfigurationBase
	{
		public abstract ConfigurationBase ReadConfiguration(XmlTextReader reader);

		/// <summary>
		/// Zapisuje kazda wlasciwosc z atrybutem Configuration; element otaczajacy zapisuje
		/// wywolujacy.
		/// </summary>
		public virtual void WriteConfiguration(XmlTextWriter writer)
		{
			foreach (PropertyInfo pi in GetType().GetProperties())
			{
				ConfigurationAttribute ca = (ConfigurationAttribute)Attribute.GetCustomAttribute(pi, typeof(ConfigurationAttribute));
				if (ca == null)
					continue;
				object wartosc = pi.GetValue(this, null);
				if (ca.Typ == ConfigurationAttribute.ConfigurationType.Group)
				{
					writer.WriteStartElement(ca.Nazwa);
					((ConfigurationBase)wartosc).WriteConfiguration(writer);
					// Pelny znacznik konca, bo czytanie grupy konczy sie na jej EndElement.
					writer.WriteFullEndElement();
				}
				else
					writer.WriteElementString(ca.Nazwa, Convert.ToString(wartosc, CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Ustawia w target wlasciwosc o nazwie elementu; czytnik zostaje na znaczniku konca
		/// elementu. Dla grupy zwraca jej nazwe bez czytania, dla innych wezlow null.
		/// </summary>
		protected static string SetParameter(string nazwa, XmlTextReader reader, ConfigurationBase target)
		{
			if (reader.NodeType != XmlNodeType.Element)
				return null;
			foreach (PropertyInfo pi in target.GetType().GetProperties())
			{
				ConfigurationAttribute ca = (ConfigurationAttribute)Attribute.GetCustomAttribute(pi, typeof(ConfigurationAttribute));
				if (ca == null || ca.Nazwa != nazwa)
					continue;
				if (ca.Typ == ConfigurationAttribute.ConfigurationType.Group)
					return nazwa;
				string wartosc = reader.ReadString();
				if (pi.PropertyType.IsEnum)
					pi.SetValue(target, Enum.Parse(pi.PropertyType, wartosc), null);
				else
					pi.SetValue(target, Convert.ChangeType(wartosc, pi.PropertyType, CultureInfo.InvariantCulture), null);
				break;
			}
			return null;
		}
	}
}
