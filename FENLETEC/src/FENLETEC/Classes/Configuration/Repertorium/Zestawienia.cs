using System.Xml;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{
	/// <summary>
	/// Ustawienia zestawien: sprawdzanie numerow statystycznych przy zamknieciu dnia i
	/// zapamietany sad (id_klienta).
	/// </summary>
	public sealed class Zestawienia : ConfigurationBase
	{
		/// <summary>
		/// Defaults to true, so a file without this element keeps the check on. A missing
		/// IdPamietanySad gives 0.
		/// </summary>
		private bool sprawdzNumery = true;
		private long idPamietanySad;

		[Configuration("SprawdzNumeryStatystyczne", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Boolean)]
		public bool SprawdzNumeryStatystyczne
		{
			get { return sprawdzNumery; }
			set { sprawdzNumery = value; }
		}

		[Configuration("IdPamietanySad", ConfigurationAttribute.ConfigurationType.Element, ConfigurationAttribute.ElementType.Numeric)]
		public long IdPamietanySad
		{
			get { return idPamietanySad; }
			set { idPamietanySad = value; }
		}

		public override string ToString()
		{
			return "Zestawienia:\n\nSprawdzaj numery statystyczne: " + sprawdzNumery.ToString() +
				"\nZapamiętany sąd: " + idPamietanySad.ToString();
		}

		public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
		{
			// A fresh object, so absent elements keep the defaults above.
			Zestawienia tmp = new Zestawienia();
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
