/*
 * Pins the fee and tax formulas of CalcOplaty to known amounts: band edges, the cap, the floor of
 * 30 that holds even after the split by the second argument, and rounding of the tax up to the
 * next tenth.
 */
using FENLETEC.Classes;
using Xunit;

namespace FENLETEC.Tests
{
    public class CalcTests
    {
        [Fact]
        public void FeesFollowTheirBands()
        {
            Assert.Equal(100, CalcOplaty.FCalcTaksa(2000, 1));
            Assert.Equal(910, CalcOplaty.FCalcTaksa(50000, 1), 6);
            // Capped at 10000 before the split.
            Assert.Equal(5000, CalcOplaty.FCalcTaksa(5000000, 2), 6);

            Assert.Equal(30, CalcOplaty.FCalcOplataSadowa(100, 1));
            Assert.Equal(1500, CalcOplaty.FCalcOplataSadowa(20000, 1), 6);
            Assert.Equal(750, CalcOplaty.FCalcOplataSadowa(20000, 2), 6);
            Assert.Equal(30, CalcOplaty.FCalcOplataSadowa(400, 2));
            Assert.Equal(100000, CalcOplaty.FCalcOplataSadowa(3000000, 1), 6);

            Assert.Equal(812.55, CalcOplaty.FCalcSD(30000, 1, 9637), 6);
            Assert.Equal(8766.7, CalcOplaty.FCalcSD(50000, 3, 0), 6);
            // The result is zero whenever the value does not exceed the third argument, equality
            // included.
            Assert.Equal(0, CalcOplaty.FCalcSD(5000, 1, 9637));
            Assert.Equal(0, CalcOplaty.FCalcSD(5000, 3, 9637));
            Assert.Equal(0, CalcOplaty.FCalcSD(9637, 1, 9637));
            Assert.Equal(123.45, CalcOplaty.FCalcKW(123.45));
        }

        [Fact]
        public void TaxIsRoundedUpToATenth()
        {
            Assert.Equal(2000, CalcOplaty.FCalcPCC(100000, 2), 6);
            Assert.Equal(12.4, CalcOplaty.FCalcPCC(617, 2), 6);
            // 612.5 × 2% is 12.25 and 615 × 2% is exactly 12.3, so both end at 12.3. 617 gives
            // 12.34, which goes up to 12.4.
            Assert.Equal(12.3, CalcOplaty.FCalcPCC(612.5, 2), 6);
            Assert.Equal(12.3, CalcOplaty.FCalcPCC(615, 2), 6);
        }
    }
}
