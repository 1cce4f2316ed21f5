using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Grupa ustawien Plugins pliku rep.ini.
	/// </summary>
	public sealed class Plugins : ConfigurationBase
	{
		/// <summary>
		/// Same reading rule as the other groups: stops at the first EndElement.
		/// </summary>
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			Plugins tmp = new Plugins();
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.EndElement)
					break;
				SetParameter(reader.Name, reader, tmp);
			}
			return tmp;
		}
	}
}
