/*
 * Exposes five bitmaps of the controls library by name through one lazily created resource
 * manager.
 */
namespace Controls.Properties
{
	/// <summary>
	/// Images of the controls, read from Resources.resources (blank placeholders for the missing art).
	/// </summary>
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Created on first access and reused afterwards; the base name must match the
				// resource embedded in the assembly that holds Resources.
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("Controls.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>
		/// Each property casts GetObject's result to Bitmap; a name not found in the resources
		/// gives null.
		/// </summary>
		internal static System.Drawing.Bitmap tlo_menu { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tlo_menu"); } }
		internal static System.Drawing.Bitmap user_add { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user_add"); } }
		internal static System.Drawing.Bitmap user { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user"); } }
		internal static System.Drawing.Bitmap user_add_db1 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user_add_db1"); } }
		internal static System.Drawing.Bitmap user_delete { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("user_delete"); } }
	}
}
