/*
 * Pins BigNumber by worked example: construction normalises a coefficient and a power-of-ten
 * exponent, then addition, subtraction, comparison, conversion to int and printing are each
 * checked against fixed values.
 */
using UnityEngine;
using Xunit;

public class BigNumberTests
{
    [Fact]
    public void NormalisesAddsSubtractsComparesAndPrints()
    {
        // 12345 × 10^0 is held as 123.45 × 10^2, while 5 × 10^2 folds down to 500 × 10^0.
        BigNumber big = new BigNumber(12345, 0);
        Assert.Equal(2, big.getExp());
        Assert.Equal(123.45, big.getCoef(), 6);
        Assert.Equal(0, new BigNumber(5, 2).getExp());
        Assert.Equal(500, new BigNumber(5, 2).getCoef());

        // 500e3 + 200e1 = 500000 + 2000 = 502000, kept as 502e3.
        BigNumber sum = new BigNumber(500, 3) + new BigNumber(200, 1);
        Assert.Equal(3, sum.getExp());
        Assert.Equal(502, sum.getCoef(), 6);
        BigNumber huge = new BigNumber(1, 20);
        // Adding 1 to 1e20 hands back the very same instance, not a new sum.
        Assert.Same(huge, huge + new BigNumber(1, 0));

        Assert.Equal(498, (new BigNumber(500, 3) - new BigNumber(200, 1)).getCoef(), 6);
        // A result below zero throws rather than going negative.
        Assert.Throws<UnityException>(() => new BigNumber(200, 1) - new BigNumber(500, 3));
        Assert.Throws<UnityException>(() => new BigNumber(2, 0) - new BigNumber(3, 0));

        Assert.True(new BigNumber(500, 3) > new BigNumber(999, 2));
        Assert.False(new BigNumber(5, 0) > new BigNumber(5, 0));
        Assert.True(new BigNumber(5, 0) < new BigNumber(5, 0));
        Assert.False(new BigNumber(6, 0) < new BigNumber(5, 0));

        // 123e3 converts to 123000, but 123e4 yields -1.
        Assert.Equal(999, new BigNumber(999, 0).ToInt32());
        Assert.Equal(123000, new BigNumber(123, 3).ToInt32());
        Assert.Equal(-1, new BigNumber(123, 4).ToInt32());

        Assert.Equal("123e5", new BigNumber(123, 5).ToString());
        Assert.Equal("1500", new BigNumber(1500, 0).ToString());
        Assert.Equal("42", new BigNumber(42, 0).ToString());
    }
}
