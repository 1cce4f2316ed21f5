/*
 * Shows a fixed-size dialog with one text box per client property listed in pola, laid out in two
 * columns under a combo box of clients loaded from the database. Setting Klient copies its
 * properties into the boxes by reflection, and choosing from the combo goes through that same
 * setter. OK copies the boxes back by reflection into a fresh Klient, which then replaces the one
 * the form holds.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls.Common;

namespace FENLETEC.Controls.Shared
{
	/// <summary>
	/// Dane klienta (kolumny tabeli klient): edycja podanego albo wybór z bazy ("Wstaw klient z
	/// bazy"). Po OK Klient jest nową kopią z wpisanymi danymi; id zostaje to z podanego lub
	/// wybranego klienta. Anulowanie nie zmienia podanego obiektu.
	/// </summary>
	public class KlientForm26 : Form
	{
		// Properties of Klient in the order of the table's columns; id_klienta is not edited.
		private static readonly string[] pola = { "Typ", "Imie", "Nazwisko", "Nazwa", "Ulica", "NumerDomu", "NumerLokalu", "KodPocztowy", "Miejscowosc", "Kraj", "Obywatelstwo", "Mail", "Rodzaj", "Tel", "Fax", "Nip", "Pesel", "Regon", "RodzajDokumentuTozsamosci", "NumerDokumentuTozsamosci", "NumerKonta", "NumerRejestruSadowego", "NumerSwift", "Opis", "DodatkoweInformacje", "Komentarz", "Walidacja" };
		/// <summary>
		/// Label i belongs to pola[i]; the layout loop indexes this array by pola.Length, so both
		/// arrays must keep the same count and order.
		/// </summary>
		private static readonly string[] etykiety = { "Typ", "Imię", "Nazwisko", "Nazwa", "Ulica", "Nr domu", "Nr lokalu", "Kod pocztowy", "Miejscowość", "Kraj", "Obywatelstwo", "E-mail", "Rodzaj", "Telefon", "Faks", "NIP", "PESEL", "REGON", "Rodzaj dok. tożs.", "Nr dok. tożs.", "Nr konta", "Nr rej. sądowego", "SWIFT", "Opis", "Dodatkowe informacje", "Komentarz", "Walidacja" };

		private TextBox[] pole = new TextBox[pola.Length];
		private ComboBox klienciComboBox;
		private Klient klient = new Klient();

		public KlientForm26()
		{
			this.Text = "Dane klienta";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = this.MinimizeBox = false;
			this.ClientSize = new System.Drawing.Size(620, 440);

			Label zBazyLabel = new Label();
			zBazyLabel.Text = "Wstaw klient z bazy";
			zBazyLabel.SetBounds(10, 12, 120, 20);
			klienciComboBox = new ComboBox();
			klienciComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			klienciComboBox.SetBounds(135, 10, 475, 21);
			klienciComboBox.SelectedIndexChanged += new EventHandler(klienciComboBox_SelectedIndexChanged);
			this.Controls.Add(zBazyLabel);
			this.Controls.Add(klienciComboBox);

			for (int i = 0; i < pola.Length; i++)
			{
				// The first 14 fields go in the left column and the rest in the right, with rows
				// 26 apart that restart at the top; e.g. i = 15 gives x 315 and y 45 + 1*26 = 71.
				int x = i < 14 ? 10 : 315, y = 45 + (i % 14) * 26;
				Label l = new Label();
				l.Text = etykiety[i];
				l.SetBounds(x, y + 3, 120, 20);
				pole[i] = new TextBox();
				pole[i].SetBounds(x + 125, y, 170, 20);
				this.Controls.Add(l);
				this.Controls.Add(pole[i]);
			}

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(440, 405, 80, 25);
			ok.Click += new EventHandler(ok_Click);
			Button anuluj = new Button();
			anuluj.Text = "Anuluj";
			anuluj.DialogResult = DialogResult.Cancel;
			anuluj.SetBounds(530, 405, 80, 25);
			this.Controls.Add(ok);
			this.Controls.Add(anuluj);
			this.AcceptButton = ok;
			this.CancelButton = anuluj;
		}

		public Klient Klient
		{
			get { return klient; }
			set
			{
				// Every name in pola must be a public property of Klient, or GetProperty returns
				// null and this loop throws; a null property value shows as empty text.
				klient = value ?? new Klient();
				for (int i = 0; i < pola.Length; i++)
					pole[i].Text = Convert.ToString(typeof(Klient).GetProperty(pola[i]).GetValue(klient, null));
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				// Each item shows NazwaId and carries the Klient itself, which the selection
				// handler unwraps.
				foreach (Klient k in ListaKlientow.Create())
					klienciComboBox.Items.Add(new NameObjectMap<Klient>(k.NazwaId, k));
			}
			catch (Exception)
			{
				// Without a database the client is only edited.
			}
		}

		private void klienciComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Klient = ((NameObjectMap<Klient>)klienciComboBox.SelectedItem).Object;
		}

		private void ok_Click(object sender, EventArgs e)
		{
			Klient k = new Klient(klient, true);
			for (int i = 0; i < pola.Length; i++)
			{
				PropertyInfo p = typeof(Klient).GetProperty(pola[i]);
				int liczba;
				// Int properties get 0 when the text is empty or not a number; every other listed
				// property must accept a string, because the raw text is set as it is.
				if (p.PropertyType == typeof(int))
					p.SetValue(k, int.TryParse(pole[i].Text, out liczba) ? liczba : 0, null);
				else
					p.SetValue(k, pole[i].Text, null);
			}
			// The form's client is swapped only after all fields have been copied, and the caller
			// reads it through Klient.
			klient = k;
		}
	}
}
