using FA.Global;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class GlobalTests
    {
        [Fact]
        public void GetWordNum_TakesTheNthHashSeparatedWord()
        {
            // the search form keeps "caption#sql piece" in the controls' Tag
            string tag = "Ma kh# AND ma_kh = '{0}'";
            Assert.Equal(" AND ma_kh = '{0}'", Strings.GetWordNum(tag, 2, '#'));
            Assert.Equal("Ma kh", Strings.GetWordNum(tag, 1, '#'));
            Assert.Equal("", Strings.GetWordNum(tag, 3, '#'));
            Assert.Equal("", Strings.GetWordNum(null, 1, '#'));
        }
    }
}
