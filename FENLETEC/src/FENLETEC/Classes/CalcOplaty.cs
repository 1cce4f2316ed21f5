using System;

namespace FENLETEC.Classes
{


    public static class CalcOplaty
    {

        /// <summary>
        /// Notarial fee in bands, capped at 10000 and then divided by przez. Example: 50000 gives
        /// 710 + 1% of 20000 = 910. A negative value matches no band and gives 0. A przez of 0
        /// throws DivideByZeroException.
        /// </summary>
        public static  double FCalcTaksa(double val, int przez)
        {
            decimal taksa;
            // zmiana z double na decimal
            decimal v = Convert.ToDecimal(val);
            taksa = 0;

            //2. Taksa notarialna za zarejestrowanie ograniczonego prawa rzeczowego, ustanowienie hipoteki, dokonanie przeniesienia własności nieruchomości lub innego prawa majątkowego, zniesienie współwłasności wynosi odpowiednio:
            if (v >= 0 && v < 3000)//od 0 zł do 3.000,00 zł – 100,00 zł;  
            {
                taksa = 100;
            }
            else if (v >= 3000 && v < 10000)// od powyżej 3.000,00 zł do 10.000,00 zł  100,00 zł + 3 % nadwyżki ponad 3.000,00 zł
            {
                taksa = 100 + (decimal)0.03 * (v - 3000);
            }
            else if (v >= 10000 && v < 30000)//od powyżej 10.000,00 zł do 30.000,00 zł 310,00 zł + 2% nadwyżki ponad 10.000,00 zł
            {
                taksa = 310 + (decimal)0.02 * (v - 10000);
            }
            else if (v >= 30000 && v < 60000)//od powyżej 30.000 zł do 60.000 zł    710,00 zł + 1 % nadwyżki ponad 30.000 zł
            {
                taksa = 710 + (decimal)0.01 * (v - 30000);
            }
            else if (v >= 60000 && v < 1000000)//od powyżej 60.000,00 zł do 1.000.000,00 zł     1.010,00 zł + 0,4 % nadwyżki ponad 60.000,00 zł
            {
                taksa = 1010 + (decimal)0.004 * (v - 60000);
            }
            else if (v >= 1000000 && v < 2000000)//        od powyżej 1.000.000 zł do 2.000.000 zł       4.770,00 zł plus 0,2 % nadwyżki ponad 1.000.000 zł
            {
                taksa = 4770 + (decimal)0.002 * (v - 1000000);
            }
            else if (v >= 2000000)//powyżej 2.000.000,00 zł   6.770,00 zł + 0,25 % nadwyżki ponad 2.000.000,00 zł; 
            {
                taksa = 6770 + (decimal)0.0025 * (v - 2000000);
            }
            //Maksymalna wysokość taksy jaką potrąca się to 10000
            if (taksa > 10000)
                taksa = 10000;

            // The split is applied after the cap, so each share is at most 10000 / przez; the
            // result is not rounded.
            return Convert.ToDouble(taksa / przez);

        }

        /// <summary>
        /// Only converts through decimal and back; the value itself is returned unchanged.
        /// </summary>
        public static double FCalcKW(double val)
        {
            //zmiana z double na decimal
            decimal v = Convert.ToDecimal(val);
            return Convert.ToDouble(v);
        }

        /// <summary>
        /// Tax at a percentage rate, rounded with RoundUp. Example: rate 2 on 100000 gives 2000.
        /// </summary>
        public static double FCalcPCC(double val,double stawka)
        {
            decimal temp;
            //zmiana z double na decimal
            decimal v = Convert.ToDecimal(val);
            decimal s = Convert.ToDecimal(stawka);
            temp = s / 100 * v;
            temp = RoundUp(temp);
            return Convert.ToDouble(temp);

        }
        //opłata sądowa
        public static double FCalcOplataSadowa(double val,int przez)
        {
            decimal op = 0;

            decimal v = Convert.ToDecimal(val);

            decimal p = Convert.ToDecimal(przez);

            //obliczenia
            
            if (v >= 0 && v < 10000)//od 0 zł do 10 000 zł 8 % wartości oprzedmiocie
            {
                op = (decimal)0.08 * v;
                if (op < 30)
                    op = 30;
            }
            else if (v >= 10000 && v < 50000)//od 10 000 zł do 50 000 zł - 800 zł + 7 % wartości oprzedmiocie powyżej 10 000 zł
            {
                op = 800 + (decimal)0.07 * (v - 10000);
            }
            else if (v >= 50000 && v < 100000)// 3 600 zł + 6 % wartości o przedmiocie powyżej 50 000 zł
            {
                op = 3600 + (decimal)0.06 * (v - 50000);
            }
            else if (v >= 100000)//ponad 100 000 zł - 6 600 zł + 5 % wartości o przedmiocie przekraczającym 100 000
            {
                op = 6600 + (decimal)0.05 * (v - 100000);
            }
            
            if (op > 100000)
                op = 100000;
            
            //Podzielenie przez ilość umów 

            if (przez > 1)
            {
                op /= p;
            }
            
            //Minimalna kwota pobierana to 30 zł
            if (op < 30)
                op = 30;

            op = RoundUp(op);

            return Convert.ToDouble(op);
        }

        //podatek od spadków i darowizn
        public static double FCalcSD(double val, int grupa, double kwWolna)
        {
            decimal podatek = 0;
            decimal v = Convert.ToDecimal(val);
           
            v -= Convert.ToDecimal(kwWolna);
            if (v < 0)
                v = 0;
            switch (grupa)
            {
                case 1: 
                    if (v <= 10278)
                        podatek = (decimal)0.03 * v;
                    else if (v <= 20556)
                        podatek = (decimal)308.3 + (decimal)0.05 * (v - 10278);
                    else podatek = (decimal)822.2 + (decimal)0.07 * (v - 20556);
                    break;

                case 2:
                     if (v <= 10278)
                        podatek = (decimal)0.07 * v;
                    else if (v <= 20556)
                        podatek = (decimal)719.5 + (decimal)0.09 * (v - 10278);
                    else podatek = (decimal)1644.5 + (decimal)0.12 * (v - 20556);
                     break;

                case 3:
                    if (v <= 10278)
                        podatek = (decimal)0.12 * v;
                    else if (v <= 20556)
                        podatek = (decimal)1233.4 + (decimal)0.16 * (v - 10278);
                    else podatek = (decimal)2877.9 + (decimal)0.20 * (v - 20556);
                    break;
            }
            return Convert.ToDouble(podatek);
        }

        #region Calc Fun
        /// <summary>
        /// Rounds to one decimal place. When the remainder below a tenth is under 0.05, one tenth
        /// is added after rounding. Example: 12.34 becomes 12.4; 12.36 becomes 12.4; 12.30 is left
        /// as is.
        /// </summary>
        private static decimal RoundUp(decimal dana)
        {
            decimal dziesciorki = (decimal)0.1;
            if(dana%dziesciorki>0)
            {
                if(dana%dziesciorki < dziesciorki/2)
                {
                    dana = decimal.Round(dana, 1);
                    dana = dana + dziesciorki;
                }
                else dana = decimal.Round(dana, 1, MidpointRounding.AwayFromZero);
            }
            return dana;
        }
        #endregion

    }


}
