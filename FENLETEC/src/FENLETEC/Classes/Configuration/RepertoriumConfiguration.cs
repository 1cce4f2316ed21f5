using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using RepertoriumGrupa = FENLETEC.Classes.Configuration.Repertorium.Repertorium;

namespace FENLETEC.Classes.Configuration
{
	/// <summary>
	/// Ustawienia repertorium z pliku rep.ini w SavePath: serwer i baza danych, czcionka nowych
	/// dokumentow i grupa Repertorium. Czytane przy pierwszym uzyciu; brak pliku daje domyslne.
	/// </summary>
	public static class RepertoriumConfiguration
	{
		/// <summary>
		/// Defaults to a FENLETEC folder under the user's roaming application data.
		/// </summary>
		private static string savePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FENLETEC");
		private static string ip;
		private static string baza;
		private static Font newDocumentFont;
		private static RepertoriumGrupa repertorium;

		/// <summary>
		/// Folder ustawien uzytkownika.
		/// </summary>
		public static string SavePath
		{
			get { return savePath; }
			// Dropping repertorium forces the next access to load from the new folder.
			set { savePath = value; repertorium = null; }
		}

		public static string IP
		{
			get { Wczytaj(); return ip; }
			// Setters load first, so that a later lazy load does not overwrite the value just set.
			set { Wczytaj(); ip = value; }
		}

		public static string Baza
		{
			get { Wczytaj(); return baza; }
			set { Wczytaj(); baza = value; }
		}

		public static Font NewDocumentFont
		{
			get { Wczytaj(); return newDocumentFont; }
			set { Wczytaj(); newDocumentFont = value; }
		}

		public static RepertoriumGrupa Repertorium
		{
			get { Wczytaj(); return repertorium; }
		}

		private static void Wczytaj()
		{
			// A null repertorium is the not-loaded marker, and Load always sets it.
			if (repertorium == null)
				Load();
		}

		/// <summary>
		/// Czyta rep.ini; elementy, ktorych brak, maja wartosci domyslne.
		/// </summary>
		public static void Load()
		{
			// Defaults are set before the file check, so a missing file or missing elements keep
			// them. Calling Load discards values set through the properties.
			ip = "127.0.0.1";
			baza = "fenletec";
			newDocumentFont = SystemFonts.DefaultFont;
			repertorium = new RepertoriumGrupa();
			string plik = Path.Combine(savePath, "rep.ini");
			if (!File.Exists(plik))
				return;
			XmlTextReader reader = new XmlTextReader(plik);
			try
			{
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element)
						continue;
					switch (reader.Name)
					{
						case "IP": ip = reader.ReadString(); break;
						case "Baza": baza = reader.ReadString(); break;
						case "NewDocumentFont":
							// The invariant form is used in both directions, so the font text read
							// back does not depend on the user's culture.
							newDocumentFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(reader.ReadString());
							break;
						case "Repertorium":
							repertorium = (RepertoriumGrupa)repertorium.ReadConfiguration(reader);
							break;
					}
				}
			}
			finally
			{
				reader.Close();
			}
		}

		/// <summary>
		/// Zapisuje ustawienia do rep.ini, tworzac folder, gdy go brak.
		/// </summary>
		public static void Save()
		{
			// Loads first, so an unloaded state writes file or default values, not nulls.
			Wczytaj();
			Directory.CreateDirectory(savePath);
			XmlTextWriter writer = new XmlTextWriter(Path.Combine(savePath, "rep.ini"), Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			try
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("Konfiguracja");
				writer.WriteElementString("IP", ip);
				writer.WriteElementString("Baza", baza);
				writer.WriteElementString("NewDocumentFont", TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(newDocumentFont));
				writer.WriteStartElement("Repertorium");
				repertorium.WriteConfiguration(writer);
				// A full end tag is written even for an empty group. A self-closed <Repertorium/>
				// yields no EndElement, so the group reader would run on into the rest of the
				// file.
				writer.WriteFullEndElement();
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			finally
			{
				writer.Close();
			}
		}
	}
}
