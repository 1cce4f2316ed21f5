using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Grupa ustawien Marginesy pliku rep.ini.
	/// </summary>
	public sealed class Marginesy : ConfigurationBase
	{
		/// <summary>
		/// Used as a header line only. The margin values are not listed.
		/// </summary>
		public override string ToString()
		{
			return "Marginesy wydruków:";
		}

		/// <summary>
		/// Reads into a fresh object and stops at the first EndElement, which closes the group.
		/// </summary>
		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			Marginesy tmp = new Marginesy();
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
