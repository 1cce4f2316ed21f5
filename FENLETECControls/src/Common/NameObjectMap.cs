namespace FENLETEC.Controls.Common
{
	/// <summary>
	/// Combo box item: shows its name and carries the object.
	/// </summary>
	public class NameObjectMap<T>
	{
		private string name;
		private T obj;

		public NameObjectMap(string name, T obj)
		{
			this.name = name;
			this.obj = obj;
		}

		public T Object
		{
			get { return this.obj; }
		}

		public override string ToString()
		{
			return this.name;
		}
	}
}
