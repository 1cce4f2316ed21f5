/*
 * Holds three strings, a domain, a name and a file number, set together by one constructor.
 */
namespace FENLETEC.Classes
{
    public class PlikInfo
    {
        public string Dziedzina = "";
        public string Nazwa = "";
        public string NrPliku = "";

        public PlikInfo(string dziedzina, string nazwa, string numer)
        {
            Dziedzina = dziedzina;
            Nazwa = nazwa;
            NrPliku = numer;
        }
    }
}
