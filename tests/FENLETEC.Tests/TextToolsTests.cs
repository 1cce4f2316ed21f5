/*
 * Checks the Polish text helpers. Dates and numbers are written out in words, with endings that
 * follow the count, and number words are parsed back. Also checked: the token kinds TATokens gives
 * to numbers in a sentence, and RemDoubled, which collapses runs of given characters.
 */
using System;
using System.Linq;
using FENLETEC.Classes;
using FENLETEC.Classes.TextTools;
using Xunit;

namespace FENLETEC.Tests
{
    public class TextToolsTests
    {
        [Fact]
        public void DateInWordsUsesGenitiveOrdinals()
        {
            // Only the last words of the year take the ordinal genitive: 2024 becomes dwa tysiące
            // dwudziestego czwartego, while 2000 becomes a single word.
            Assert.Equal("pierwszego stycznia dwa tysiące dwudziestego czwartego roku", Utils.dateInWords(new DateTime(2024, 1, 1)));
            Assert.Equal("trzydziestego pierwszego grudnia dwutysięcznego roku", Utils.dateInWords(new DateTime(2000, 12, 31)));
            Assert.Equal("dwunastego listopada tysiąc dziewięćsetnego roku", Utils.dateInWords(new DateTime(1900, 11, 12)));
        }

        [Fact]
        public void NumbersInWordsTakeTheEndingOfTheirCount()
        {
            Assert.Equal("zero", Utils.liczbaSlownie(0));
            Assert.Equal("sto pięć", Utils.liczbaSlownie(105));
            Assert.Equal("tysiąc dwieście trzydzieści cztery", Utils.liczbaSlownie(1234));
            // The thousands word follows its count: 22 takes tysiące, 12 takes tysięcy, and 2
            // millions take miliony.
            Assert.Equal("dwadzieścia dwa tysiące", Utils.liczbaSlownie(22000));
            Assert.Equal("dwanaście tysięcy jedenaście", Utils.liczbaSlownie(12011));
            Assert.Equal("dwa miliony pięćset tysięcy", Utils.liczbaSlownie(2500000));
            Assert.Equal("jeden złoty", Utils.kwotaSlownie(1m));
            Assert.Equal("dwadzieścia dwa złote", Utils.kwotaSlownie(22m));
            // Grosze are written out after the złote, and 1000 takes the złotych ending.
            Assert.Equal("tysiąc złotych pięć groszy", Utils.kwotaSlownie(1000.05m));
            // A capitalised word is accepted, and a word that is not a number, such as domów,
            // gives -1.
            Assert.Equal(120015, Utils.liczbaZeSlow("Sto dwadzieścia tysięcy piętnaście"));
            Assert.Equal(-1, Utils.liczbaZeSlow("sto domów"));
        }

        [Fact]
        public void TokenizerTellsTheKindsOfNumbers()
        {
            TATokens t = new TATokens();
            t.Text = "dnia 5 maja 2024 r. za 1.234,56 zł, PESEL 80010112345, nr 7 i Sto dwadzieścia";
            t.Tokenize();
            // Words and punctuation are dropped, so only the number tokens, with their kinds, are
            // compared.
            var liczby = t.Where(k => k.Rodzaj != TERodzajEnum.slowo && k.Rodzaj != TERodzajEnum.znak)
                .Select(k => k.Rodzaj + ":" + k.Text).ToArray();
            // 5 before a month name is a month day, and 2024 before r. is a year. 1.234,56 stays
            // one token together with zł, the 11 digits are a PESEL or NIP, and the number words
            // form one token.
            Assert.Equal(new[] { "liczbaMiesiac:5", "liczbaRok:2024", "liczbaMiano:1.234,56 zł", "liczbaPeselNip:80010112345",
                "liczba:7", "liczba_slownaWz:Sto dwadzieścia" }, liczby);
        }

        [Fact]
        public void LastNumberLeftOfTheCaretIsTheLastNumberToken()
        {
            // The 16 characters AKT3Document.InsertDateNumber2 takes left of the caret, cut inside a word.
            TATokens t = new TATokens();
            // The text starts in the middle of a word, and the last number token still includes
            // its unit.
            t.Text = "ota 250 zł netto";
            t.Tokenize();
            TAToken ostatnia = t.Last(k => k.Rodzaj != TERodzajEnum.slowo && k.Rodzaj != TERodzajEnum.znak);
            Assert.Equal("250 zł", ostatnia.Text);
            Assert.Equal(TERodzajEnum.liczbaMiano, ostatnia.Rodzaj);
        }

        [Fact]
        public void RemDoubledCollapsesRunsOfTheGivenCharacters()
        {
            // With 3, the run of four dashes becomes one dash, while the trailing pair is shorter
            // than 3 and stays.
            Assert.Equal("Jan - syn--", StringUtils.RemDoubled("Jan ---- syn--", '-', 3));
            // With 2, the pair of dashes and the three underscores each become one character, and
            // the dots stay because the point is not in the set.
            Assert.Equal("a-b_c..", StringUtils.RemDoubled("a--b___c..", new char[] { '-', '_' }, 2));
        }
    }
}
