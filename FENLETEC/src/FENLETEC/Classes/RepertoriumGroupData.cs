/*
 * Mutable pair of a long Id and an int Operations count; the parameterless constructor sets both
 * to 0, and the other takes them as given.
 */
namespace FENLETEC.Classes
{
    public sealed class RepertoriumGroupData
    {
        private long id;
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        private int operations;
        public int Operations
        {
            get { return operations; }
            set { operations = value; }
        }

        public RepertoriumGroupData()
        {
            this.id = 0;
            this.operations = 0;
        }

        public RepertoriumGroupData(long id, int operations)
        {
            this.id = id;
            this.operations = operations;
        }
    }
}
