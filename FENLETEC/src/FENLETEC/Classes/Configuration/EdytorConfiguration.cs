using System.IO;
using System.Text;
using System.Xml;
using EdytorGrupa = FENLETEC.Classes.Configuration.Edytor.Edytor;

namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Ustawienia edytora w pliku edytor.ini w folderze ustawien (tym samym co rep.ini). Czytane
	/// przy pierwszym uzyciu; brak pliku daje domyslne.
	/// </summary>
	public static class EdytorConfiguration
	{
		private static EdytorGrupa edytor;

		public static string SavePath
		{
			get { return RepertoriumConfiguration.SavePath; }
		}

		public static EdytorGrupa Edytor
		{
			get
			{
				if (edytor == null)
					ReadConfiguration();
				return edytor;
			}
		}

		public static void ReadConfiguration()
		{
			edytor = new EdytorGrupa();
			string plik = Path.Combine(SavePath, "edytor.ini");
			if (!File.Exists(plik))
				return;
			XmlTextReader reader = new XmlTextReader(plik);
			try
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "Edytor")
						edytor = (EdytorGrupa)edytor.ReadConfiguration(reader);
				}
			}
			finally
			{
				reader.Close();
			}
		}

		public static void WriteConfiguration()
		{
			WriteConfiguration(false);
		}

		/// <summary>
		/// Zapisuje biezace ustawienia; first (pierwszy zapis) zapisuje je tak samo.
		/// </summary>
		public static void WriteConfiguration(bool first)
		{
			EdytorGrupa e = Edytor;
			Directory.CreateDirectory(SavePath);
			XmlTextWriter writer = new XmlTextWriter(Path.Combine(SavePath, "edytor.ini"), Encoding.UTF8);
			// Wciecia sa potrzebne: KeyBindings po kazdym przeczytanym elemencie pomija jeden wezel.
			writer.Formatting = Formatting.Indented;
			try
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("Edytor");
				e.WriteConfiguration(writer);
				writer.WriteFullEndElement();
				writer.WriteEndDocument();
			}
			finally
			{
				writer.Close();
			}
		}
	}
}
