/*
 * Applies percentage markups to amounts held as strings in public fields, and leaves the results
 * in those same fields. The first '@' segment of model chooses one of three rate layouts: one rate
 * for everything, four rates by component, or eight rates with separate ones for the D amounts.
 * The long update overload stores its inputs and runs getSub, which rounds each markup to two
 * places, multiplies it by kol and formats it. The short overload runs f_sum instead, which marks
 * up without the quantity or rounding and re-adds the totals.
 */
using System;
using ValidationLib;

namespace calcEngine
{
    public class profit
    {
        /// <summary>
        /// The layout, split on '@', is: [0] the choice "1", "2" or "3", [1] a single rate, [2]
        /// four rates joined by '|', and [3] eight rates joined by '|'. Rates are percentages, so
        /// "10" multiplies a value by 1.1.
        /// </summary>
        private string model = "1@10@10|10|10|10@10|10|10|10|10|10|10|10"; // масив от печалби на едро
        /// <summary>
        /// Holds the '@' segment chosen by the last update; every markup method reads its rates
        /// from here.
        /// </summary>
        private string sub = "10";
        /// <summary>
        /// The f_ methods branch on this value, so it must match sub before f_sum runs; both update
        /// overloads set the two together.
        /// </summary>
        private string choise = "1";

        // начални стойности
        public string trd = "0";
        /// <summary>
        /// With trd, these are the four base amounts; each is parsed through _v.GetDouble and then
        /// overwritten with its marked-up string.
        /// </summary>
        public string mtr = "0";
        public string mhn = "0";
        public string usl = "0";  // UZS

        /// <summary>
        /// These are marked up alongside the base amounts; under choice 3 they take rates 5 to 8
        /// instead of sharing the first four.
        /// </summary>
        public string trdD = "0";
        public string mtrD = "0";
        public string mhnD = "0";
        public string uslD = "0";  // UZS

        /// <summary>
        /// prk and dop total the base and D groups, and sum totals both groups. Method2, Method3
        /// and f_sum rebuild them from the parts, while Method1 marks up the values that were
        /// passed in. Only the long update overload applies kol.
        /// </summary>
        public string prk = "0";
        public string dop = "0";
        public string sum = "0";
        public string kol = "0";

        // ValidationLib.myLib _v
        myLib _v = new myLib();

        /// <summary>
        /// Field defaults stay in place, so f_sum on a new object applies the default 10% to zero
        /// amounts and every result is "0".
        /// </summary>
        public profit()
        {
        }

        public void update(string _model, string _prk, string _trd, string _mtr, string _mhn, string _usl, string _dop, string _trdD, string _mtrD, string _mhnD, string _uslD, string _sum, string _kol)
        {
            model = _model;
            trd = _trd;
            mtr = _mtr;
            mhn = _mhn;
            usl = _usl;  // UZS

            prk = _prk;

            trdD = _trdD;
            mtrD = _mtrD;
            mhnD = _mhnD;
            uslD = _uslD;  // UZS

            dop = _dop;
            sum = _sum;
            kol = _kol;

            getSub();  // избираме печалби за разлно ниво на детайлизация
        }

        /// <summary>
        /// Marks up final amounts that already include the quantity: the rates are chosen from
        /// the model as getSub does, and f_sum applies them without rounding.
        /// </summary>
        public void update(string _model, string _trd, string _mtr, string _mhn, string _usl, string _trdD, string _mtrD, string _mhnD, string _uslD)
        {
            // This overload does not take prk, dop, sum or kol: f_sum rebuilds the first three
            // from the eight amounts, and kol keeps whatever an earlier call left in it.
            model = _model;
            trd = _trd;
            mtr = _mtr;
            mhn = _mhn;
            usl = _usl;
            trdD = _trdD;
            mtrD = _mtrD;
            mhnD = _mhnD;
            uslD = _uslD;

            // There is no try block here, so a model with fewer '@' segments than the choice needs
            // throws IndexOutOfRangeException to the caller. For a choice outside 1 to 3, sub
            // keeps its previous value and none of the eight amounts change, yet f_sum still
            // replaces prk, dop and sum with plain sums.
            choise = model.Split('@')[0];
            if (choise == "1" || choise == "2" || choise == "3")
                sub = model.Split('@')[Convert.ToInt32(choise)];
            f_sum();
        }

        // ИЗБРАНА ПЕЧАЛБА
        private void getSub()
        {
            // A choice other than "1", "2" or "3" leaves every field exactly as passed in. If
            // model has fewer '@' fields than the chosen index, the Split index throws here,
            // outside any try block, and so does a rate list that Method2 or Method3 cannot read,
            // so the caller's catch sees the failure.
            choise = model.Split('@')[0];
            // печалби на едро моля виж файла
            // choise = 1; само една печалба < profit
            if (choise == "1")
            {
                // Method1's result is not checked on this branch, so a failure inside it returns
                // normally, with the fields before the failing one already rewritten.
                sub = model.Split('@')[1];
                // готово
                Method1();                 
            }

            // choise = 2; 4 печалби < profitA1 -----> profitB1
            if (choise == "2")
            {
                // A false result from Method2 becomes a FormatException, whatever the cause.
                sub = model.Split('@')[2];
                // допълнителни изчисления за ТРУД и МАТЕРИАЛИ Н печалбите - остават Процентните н-я за О/Р, О/Q, П/Q за М, Ф, Транс
                if (!Method2())
                    throw new FormatException();
            }

            // choise = 3; 8 печалби  <profitA1@profitB1@profitC1|profitC2|profitC3

            if (choise == "3")
            {
                // Segment [3] must hold eight rates: the first four are for trd, mtr, mhn and usl,
                // and the next four are for their D amounts.
                sub = model.Split('@')[3];

                // допълнителни изчисления за ТРУД и МАТЕРИАЛИ Н печалбите - остават Процентните н-я за О/Р, О/Q, П/Q за М, Ф, Транс
                if (!Method3())
                    throw new FormatException();
            }
        }

        // ПОДГОТВЯНЕ ЗА МЕТОД 1
        private bool Method1()
        {
            // All eleven amounts, totals included, are marked up on their own: value times (1 +
            // rate/100), rounded to two places (a midpoint goes to the even digit), then
            // multiplied by kol. For example, with sub "10" and kol "3", trd 12.345 becomes
            // 13.5795, rounds to 13.58 and gives 40.74. The rounding happens before the quantity
            // is applied.
            try
            {
                double totalI = 0;
                double totalD = 0;
                double totO = 0;
                double totP = 0;
                double totM = 0;
                double totF = 0;

                double totODopalnitelni = 0;
                double totPDopalnitelni = 0;
                double totMDopalnitelni = 0;
                double totFDopalnitelni = 0;
                double totT = 0;

                double curKol = _v.GetDouble(kol);
                double curSub = (_v.GetDouble(sub) / 100);

                totO = (System.Math.Round(_v.GetDouble(trd) * (1 + curSub), 2)) * curKol;
                trd = _v.formatString(totO.ToString(), 2);

                totP = (System.Math.Round(_v.GetDouble(mtr) * (1 + curSub), 2)) * curKol;
                mtr = _v.formatString(totP.ToString(), 2);

                totM = (System.Math.Round(_v.GetDouble(mhn) * (1 + curSub), 2)) * curKol;
                mhn = _v.formatString(totM.ToString(), 2);

                totF = (System.Math.Round(_v.GetDouble(usl) * (1 + curSub), 2)) * curKol;
                usl = _v.formatString(totF.ToString(), 2);

                // prk is marked up from its own input rather than rebuilt from the four parts
                // above, so it equals their sum only if the inputs did.
                totalI = (System.Math.Round(_v.GetDouble(prk) * (1 + curSub), 2)) * curKol;
                prk = _v.formatString(totalI.ToString(), 2);

                totODopalnitelni = (System.Math.Round(_v.GetDouble(trdD) * (1 + curSub), 2)) * curKol;
                trdD = _v.formatString(totODopalnitelni.ToString(), 2);

                totPDopalnitelni = (System.Math.Round(_v.GetDouble(mtrD) * (1 + curSub), 2)) * curKol;
                mtrD = _v.formatString(totPDopalnitelni.ToString(), 2);

                totMDopalnitelni = (System.Math.Round(_v.GetDouble(mhnD) * (1 + curSub), 2)) * curKol;
                mhnD = _v.formatString(totMDopalnitelni.ToString(), 2);

                totFDopalnitelni = (System.Math.Round(_v.GetDouble(uslD) * (1 + curSub), 2)) * curKol;
                uslD = _v.formatString(totFDopalnitelni.ToString(), 2);

                totalD = (System.Math.Round(_v.GetDouble(dop) * (1 + curSub), 2)) * curKol;
                dop = _v.formatString(totalD.ToString(), 2);

                totT = (System.Math.Round(_v.GetDouble(sum) * (1 + curSub), 2)) * curKol;
                sum = _v.formatString(totT.ToString(), 2);

                return true;
            }
            catch
            {
            }
            // This is reached only when something in the try throws; fields rewritten before that
            // point keep their new values.
            return false;
        }

        // ПОДГОТВЯНЕ ЗА МЕТОД 2
        private bool Method2()
        {
            double totO;
            double totP;
            double totM;
            double totF;
            double totI;

            double totODopalnitelni;
            double totPDopalnitelni;
            double totMDopalnitelni;
            double totFDopalnitelni;
            double totDDopalnitelni;

            double totT;

            try
            {
                totI = 0;
                totO = 0;
                totP = 0;
                totM = 0;
                totF = 0;

                totDDopalnitelni = 0;
                totODopalnitelni = 0;
                totPDopalnitelni = 0;
                totMDopalnitelni = 0;
                totFDopalnitelni = 0;

                // The quantity and all four rates are read before any field is written. A list
                // with fewer than four '|' parts throws on indexing and returns false with every
                // field unchanged; any parts beyond the fourth are ignored.
                double curKol = _v.GetDouble(kol);
                double curSubO = (_v.GetDouble(sub.Split('|')[0]) / 100);
                double curSubP = (_v.GetDouble(sub.Split('|')[1]) / 100);
                double curSubM = (_v.GetDouble(sub.Split('|')[2]) / 100);
                double curSubF = (_v.GetDouble(sub.Split('|')[3]) / 100);

                // Rate i applies to both the i-th base amount and its D counterpart. For example,
                // with sub "10|20|5|0" and kol 2: trd 100 gives 220, mtr 50 gives 120, mhn 0 stays
                // 0, and usl 10 gives 20.
                totO = (System.Math.Round(_v.GetDouble(trd) * (1 + curSubO), 2)) * curKol;
                trd = _v.formatString(totO.ToString(), 2);
                totP = (System.Math.Round(_v.GetDouble(mtr) * (1 + curSubP), 2)) * curKol;
                mtr = _v.formatString(totP.ToString(), 2);
                totM = (System.Math.Round(_v.GetDouble(mhn) * (1 + curSubM), 2)) * curKol;
                mhn = _v.formatString(totM.ToString(), 2);
                totF = (System.Math.Round(_v.GetDouble(usl) * (1 + curSubF), 2)) * curKol;
                usl = _v.formatString(totF.ToString(), 2);

                // The total comes from the doubles just computed, not the formatted strings; in
                // the example it is 220 + 120 + 0 + 20 = 360.
                totI = totO + totP + totM + totF;
                prk = _v.formatString(totI.ToString(), 2);

                totODopalnitelni = (System.Math.Round(_v.GetDouble(trdD) * (1 + curSubO), 2)) * curKol;
                trdD = _v.formatString(totODopalnitelni.ToString(), 2);
                totPDopalnitelni = (System.Math.Round(_v.GetDouble(mtrD) * (1 + curSubP), 2)) * curKol;
                mtrD = _v.formatString(totPDopalnitelni.ToString(), 2);
                totMDopalnitelni = (System.Math.Round(_v.GetDouble(mhnD) * (1 + curSubM), 2)) * curKol;
                mhnD = _v.formatString(totMDopalnitelni.ToString(), 2);
                totFDopalnitelni = (System.Math.Round(_v.GetDouble(uslD) * (1 + curSubF), 2)) * curKol;
                uslD = _v.formatString(totFDopalnitelni.ToString(), 2);

                totDDopalnitelni = totODopalnitelni + totPDopalnitelni + totMDopalnitelni + totFDopalnitelni;
                dop = _v.formatString(totDDopalnitelni.ToString(), 2);

                // Both group totals are already scaled by the quantity, so kol is not applied
                // again.
                totT = totI + totDDopalnitelni;
                sum = _v.formatString(totT.ToString(), 2);

                return true;
            }
            catch
            {
            }

            return false;
        }

        // ПОДГОТВЯНЕ ЗА МЕТОД 3
        private bool Method3()
        {
            double totO;
            double totP;
            double totM;
            double totF;
            double totI;

            double totODopalnitelni;
            double totPDopalnitelni;
            double totMDopalnitelni;
            double totFDopalnitelni;
            double totDDopalnitelni;

            double totT;

            try
            {
                totI = 0;
                totO = 0;
                totP = 0;
                totM = 0;
                totF = 0;

                totDDopalnitelni = 0;
                totODopalnitelni = 0;
                totPDopalnitelni = 0;
                totMDopalnitelni = 0;
                totFDopalnitelni = 0;

                double curKol = _v.GetDouble(kol);

                // All eight rates are read before any write, as in Method2, so a shorter list
                // returns false with nothing changed.
                double curSubOI = (_v.GetDouble(sub.Split('|')[0]) / 100);
                double curSubPI = (_v.GetDouble(sub.Split('|')[1]) / 100);
                double curSubMI = (_v.GetDouble(sub.Split('|')[2]) / 100);
                double curSubFI = (_v.GetDouble(sub.Split('|')[3]) / 100);

                double curSubDO = (_v.GetDouble(sub.Split('|')[4]) / 100);
                double curSubDP = (_v.GetDouble(sub.Split('|')[5]) / 100);
                double curSubDM = (_v.GetDouble(sub.Split('|')[6]) / 100);
                double curSubDF = (_v.GetDouble(sub.Split('|')[7]) / 100);

                totO = (System.Math.Round(_v.GetDouble(trd) * (1 + curSubOI), 2)) * curKol;
                trd = _v.formatString(totO.ToString(), 2);
                totP = (System.Math.Round(_v.GetDouble(mtr) * (1 + curSubPI), 2)) * curKol;
                mtr = _v.formatString(totP.ToString(), 2);
                totM = (System.Math.Round(_v.GetDouble(mhn) * (1 + curSubMI), 2)) * curKol;
                mhn = _v.formatString(totM.ToString(), 2);
                totF = (System.Math.Round(_v.GetDouble(usl) * (1 + curSubFI), 2)) * curKol;
                usl = _v.formatString(totF.ToString(), 2);

                totI = totO + totP + totM + totF;
                prk = _v.formatString(totI.ToString(), 2);

                // The D amounts take rates 5 to 8. For example, with sub "10|10|10|10|20|20|20|20"
                // and kol 1, trd 100 becomes 110 while trdD 100 becomes 120.
                totODopalnitelni = (System.Math.Round(_v.GetDouble(trdD) * (1 + curSubDO), 2)) * curKol;
                trdD = _v.formatString(totODopalnitelni.ToString(), 2);
                totPDopalnitelni = (System.Math.Round(_v.GetDouble(mtrD) * (1 + curSubDP), 2)) * curKol;
                mtrD = _v.formatString(totPDopalnitelni.ToString(), 2);
                totMDopalnitelni = (System.Math.Round(_v.GetDouble(mhnD) * (1 + curSubDM), 2)) * curKol;
                mhnD = _v.formatString(totMDopalnitelni.ToString(), 2);
                totFDopalnitelni = (System.Math.Round(_v.GetDouble(uslD) * (1 + curSubDF), 2)) * curKol;
                uslD = _v.formatString(totFDopalnitelni.ToString(), 2);

                totDDopalnitelni = totODopalnitelni + totPDopalnitelni + totMDopalnitelni + totFDopalnitelni;
                dop = _v.formatString(totDDopalnitelni.ToString(), 2);

                totT = totI + totDDopalnitelni;
                sum = _v.formatString(totT.ToString(), 2);

                return true;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// trd is marked up in place by the current choice's rate, without kol and without
        /// rounding; choices 2 and 3 both use the first '|' rate. double.ToString follows the
        /// current culture and keeps full precision, so 12.345 at 10% gives about 13.5795.
        /// </summary>
        private void f_trd()
        {
            if ("1" == choise) 
            {
                trd = (_v.GetDouble(trd) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise) 
            {
                trd = (_v.GetDouble(trd) * (1 + _v.GetDouble(sub.Split('|')[0]) / 100)).ToString();
            }
            if ("3" == choise) 
            {
                trd = (_v.GetDouble(trd) * (1 + _v.GetDouble(sub.Split('|')[0]) / 100)).ToString();
            }
            // The new value is written to standard output on every call, even when no branch
            // matched.
            System.Console.WriteLine("Преки ТРУД с печалба: " + trd);
        }

        /// <summary>
        /// This follows f_trd's pattern, using the second '|' rate for choices 2 and 3.
        /// </summary>
        private void f_mtr()
        {
            if ("1" == choise) 
            {
                mtr = (_v.GetDouble(mtr) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise) 
            {
                mtr = (_v.GetDouble(mtr) * (1 + _v.GetDouble(sub.Split('|')[1]) / 100)).ToString();
            }
            if ("3" == choise) 
            {
                mtr = (_v.GetDouble(mtr) * (1 + _v.GetDouble(sub.Split('|')[1]) / 100)).ToString();
            }
            System.Console.WriteLine("Преки МАТЕРИАЛИ с печалба: " + mtr);
        }

        /// <summary>
        /// Choices 2 and 3 use the third '|' rate.
        /// </summary>
        private void f_mhn()
        {
            if ("1" == choise) 
            {
                mhn = (_v.GetDouble(mhn) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise) 
            {
                mhn = (_v.GetDouble(mhn) * (1 + _v.GetDouble(sub.Split('|')[2]) / 100)).ToString();
            }
            if ("3" == choise) 
            {
                mhn = (_v.GetDouble(mhn) * (1 + _v.GetDouble(sub.Split('|')[2]) / 100)).ToString();
            }
            System.Console.WriteLine("Преки МЕХАНИЗАЦИЯ с печалба: " + mhn);
        }

        /// <summary>
        /// Choices 2 and 3 use the fourth '|' rate.
        /// </summary>
        private void f_usl()
        {
            if ("1" == choise)  // UZS
            {
                usl = (_v.GetDouble(usl) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise)  // UZS
            {
                usl = (_v.GetDouble(usl) * (1 + _v.GetDouble(sub.Split('|')[3]) / 100)).ToString();
            }
            if ("3" == choise)  // UZS
            {
                usl = (_v.GetDouble(usl) * (1 + _v.GetDouble(sub.Split('|')[3]) / 100)).ToString();
            }
            System.Console.WriteLine("Преки УСЛУГИ с печалба: " + usl);
        }

        // ДОПЪЛНИТЕЛНИ
        private void f_trdD()
        {
            // The rate index for D amounts depends on the choice: choice 2 shares base rates 0 to
            // 3, while choice 3 takes 4 to 7. So trdD uses index 0 under choice 2 and index 4
            // under choice 3.
            if ("1" == choise)
            {
                trdD = (_v.GetDouble(trdD) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise) {
                trdD = (_v.GetDouble(trdD) * (1 + _v.GetDouble(sub.Split('|')[0]) / 100)).ToString();
            }
            if ("3" == choise) {
                trdD = (_v.GetDouble(trdD) * (1 + _v.GetDouble(sub.Split('|')[4]) / 100)).ToString();
            }
            System.Console.WriteLine("Допълнителни ТРУД с печалба: " + trdD);
        }

        /// <summary>
        /// mtrD uses index 1 under choice 2 and index 5 under choice 3.
        /// </summary>
        private void f_mtrD()
        {
            if ("1" == choise) 
            {
                mtrD = (_v.GetDouble(mtrD) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise) 
            {
                mtrD = (_v.GetDouble(mtrD) * (1 + _v.GetDouble(sub.Split('|')[1]) / 100)).ToString();
            }
            if ("3" == choise) 
            {
                mtrD = (_v.GetDouble(mtrD) * (1 + _v.GetDouble(sub.Split('|')[5]) / 100)).ToString();
            }
            System.Console.WriteLine("Допълнителни МАТЕРИАЛИ с печалба: " + mtrD);
        }
        
        /// <summary>
        /// mhnD uses index 2 under choice 2 and index 6 under choice 3.
        /// </summary>
        private void f_mhnD()
        {
            if ("1" == choise) {
                mhnD = (_v.GetDouble(mhnD) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise) {
                mhnD = (_v.GetDouble(mhnD) * (1 + _v.GetDouble(sub.Split('|')[2]) / 100)).ToString();
            }
            if ("3" == choise) {
                mhnD = (_v.GetDouble(mhnD) * (1 + _v.GetDouble(sub.Split('|')[6]) / 100)).ToString();
            }
            System.Console.WriteLine("Допълнителни МЕХАНИЗАЦИЯ с печалба: " + mhnD);
        }

        /// <summary>
        /// uslD uses index 3 under choice 2 and index 7 under choice 3.
        /// </summary>
        private void f_uslD()
        {
            if ("1" == choise)  // UZS
            {
                uslD = (_v.GetDouble(uslD) * (1 + _v.GetDouble(sub) / 100)).ToString();
            }
            if ("2" == choise)  // UZS
            {
                uslD = (_v.GetDouble(uslD) * (1 + _v.GetDouble(sub.Split('|')[3]) / 100)).ToString();
            }
            if ("3" == choise)  // UZS
            {
                uslD = (_v.GetDouble(uslD) * (1 + _v.GetDouble(sub.Split('|')[7]) / 100)).ToString();
            }
            System.Console.WriteLine("Допълнителни УСЛУГИ с печалба: " + uslD);
        }

        // ИЗЧИСЛЕНИЯ
        public void f_preki()
        {
            // The parts are marked up first because prk is rebuilt from their new values and its
            // old value is discarded. For example, with choice 1, rate 10 and parts 100, 50, 0 and
            // 10, prk becomes about 110 + 55 + 0 + 11 = 176.
            f_trd();
            f_mtr();
            f_mhn();
            f_usl();
            prk = (_v.GetDouble(trd) + _v.GetDouble(mtr) + _v.GetDouble(mhn) + _v.GetDouble(usl)).ToString();  // UZS

            System.Console.WriteLine("ПРЕКИ с печалба: " + prk);
        }

        /// <summary>
        /// The D amounts follow the same order: mark up the four, then replace dop with their sum.
        /// </summary>
        public void f_dopalnitelni()
        {
            f_trdD();
            f_mtrD();
            f_mhnD();
            f_uslD();

            dop = (_v.GetDouble(trdD) + _v.GetDouble(mtrD) + _v.GetDouble(mhnD) + _v.GetDouble(uslD)).ToString();  // UZS

            System.Console.WriteLine("ДОПЪЛНИТЕЛНИ с печалба: " + dop);
        }

        // ОБЩО
        public void f_sum()
        {
            // These calls must come first because sum is read from the prk and dop they write.
            // Each call works on the values the previous one left, so calling f_sum twice marks
            // every amount up twice.
            f_preki();
            f_dopalnitelni();

            // ОБЩО
            sum = (_v.GetDouble(prk) + _v.GetDouble(dop)).ToString();

            System.Console.WriteLine("ОБЩО с печалба: " + sum);
        }
    }
}
