/*
 * A 32-pixel control that shows a 16-pixel icon to reflect a FlagiStatus value, with each icon
 * picked by position from an image list loaded from resources. Counters is a separate, plain
 * holder of six integer tallies, each starting at 0.
 */
namespace FENLETEC.Controls
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class Counters
	{
		public int Zaznaczone = 0;
		public int ZaznaczoneKorekty = 0;
		public int ZaznaczoneZapisaneDoXml = 0;
		public int Wszystkie = 0;
		public int WszystkieBezKorekt = 0;
		public int WszystkieZapisaneDoXml = 0;
	}

	/// <summary>
	/// Summary description for Status.
	/// </summary>
	public class Status : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.PictureBox StatusPicture;
		protected System.Windows.Forms.ImageList StatusImageList;
		private System.ComponentModel.IContainer components;

		public Status()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void UstawStatus(FENLETEC.Classes.Workers.FlagiStatus typStatusu)
		{
			switch (typStatusu)
			{
				// Icons are addressed only by their position in the resource image list, so that
				// list needs at least four images for indexes 0 to 3.
				case FENLETEC.Classes.Workers.FlagiStatus.flaga_nie_dotyczy:
					this.StatusPicture.Image = this.StatusImageList.Images[3];
					break;
				case FENLETEC.Classes.Workers.FlagiStatus.flaga_do_zapisu:
					this.StatusPicture.Image = this.StatusImageList.Images[1];
					break;
				case FENLETEC.Classes.Workers.FlagiStatus.flaga_zapisano:
					this.StatusPicture.Image = this.StatusImageList.Images[0];
					break;
				case FENLETEC.Classes.Workers.FlagiStatus.flaga_blad_zapisu:
					this.StatusPicture.Image = this.StatusImageList.Images[2];
					break;
				// While loading, the current icon is kept unchanged.
				case FENLETEC.Classes.Workers.FlagiStatus.flaga_wczytywanie:
					break;
				// Any other flag shows the same icon as flaga_zapisano.
				default:
					this.StatusPicture.Image = StatusImageList.Images[0];
					break;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Status));
			this.StatusPicture = new System.Windows.Forms.PictureBox();
			this.StatusImageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// StatusPicture
			// 
			this.StatusPicture.Location = new System.Drawing.Point(0, 0);
			this.StatusPicture.Name = "StatusPicture";
			this.StatusPicture.Size = new System.Drawing.Size(32, 32);
			this.StatusPicture.TabIndex = 2;
			this.StatusPicture.TabStop = false;
			// 
			// StatusImageList
			// 
			this.StatusImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.StatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StatusImageList.ImageStream")));
			this.StatusImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// Status
			// 
			this.Controls.Add(this.StatusPicture);
			this.Name = "Status";
			this.Size = new System.Drawing.Size(32, 32);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
