namespace FENLETEC.Classes
{
    /// <summary>
    /// Lista państw do wyboru; wpis to kod i nazwa w nawiasie, np. "PL(Poland)"
    /// </summary>
    public abstract class KodyPanstw
    {
        protected string[] kody = new string[0];

        public string[] Kody { get { return kody; } }

        /// <summary>
        /// Kod: tekst przed pierwszym '('
        /// </summary>
        public string Kod(int index)
        {
            return kody[index].Substring(0, kody[index].IndexOf('('));
        }

        /// <summary>
        /// Nazwa: od pierwszego '(' do ostatniego ')', więc nawiasy w nazwie zostają
        /// </summary>
        public string Nazwa(int index)
        {
            int p = kody[index].IndexOf('(');
            return kody[index].Substring(p + 1, kody[index].LastIndexOf(')') - p - 1);
        }
    }
}
