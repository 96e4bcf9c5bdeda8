using Xunit;

public class BigNumberTests
{
    [Fact]
    public void Placeholder() { Assert.Equal(new BigNumber(5, 2).ToString(), new BigNumber(500, 0).ToString()); }
}
