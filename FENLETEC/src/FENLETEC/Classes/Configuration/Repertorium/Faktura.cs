/*
 * Reads the Faktura settings group, filling a fresh instance from each child element.
 */
using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Grupa ustawien Faktura pliku rep.ini.
	/// </summary>
	public sealed class Faktura : ConfigurationBase
	{
		public override string ToString()
		{
			return "Faktura:";
		}

		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			Faktura tmp = new Faktura();
			while (reader.Read())
			{
				// The first end tag met closes the group, because SetParameter leaves the reader
				// on each value's end tag.
				if (reader.NodeType == XmlNodeType.EndElement)
					break;
				SetParameter(reader.Name, reader, tmp);
			}
			return tmp;
		}
	}
}
