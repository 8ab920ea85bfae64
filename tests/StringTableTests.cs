/*
 * Asserts that ZF.A, StringTable.Get and Strings.Get each return an id's own decimal text for
 * zero, a three-digit id and a five-digit id.
 */
using Xunit;

namespace vATIS.Tests
{
    public class StringTableTests
    {
        [Theory]
        [InlineData(0, "0")]
        [InlineData(221, "221")]
        [InlineData(53423, "53423")]
        public void NumberGivesItsOwnTextInAllThreeTables(int id, string text)
        {
            Assert.Equal(text, global::A.ZF.A(id));
            Assert.Equal(text, global::A.StringTable.Get(id));
            Assert.Equal(text, global::vATIS.Strings.Get(id));
        }
    }
}
