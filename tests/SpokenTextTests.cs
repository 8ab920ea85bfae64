/*
 * Fixes the entry sequences that the spoken-text helpers build for whole numbers, for
 * letter-and-number text and for frequencies, compared as concatenated table entries.
 */
using A;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The public text calls, with the hidden strings showing as their numbers.
    /// </summary>
    public class SpokenTextTests
    {
        /// <summary>
        /// 40 is one entry but 47 is three, with 3887 joining the tens and the units. A negative
        /// number gains a leading entry.
        /// </summary>
        [Theory]
        [InlineData(0, "41414")]
        [InlineData(-5, "41423" + "41529")]
        [InlineData(13, "41611")]
        [InlineData(40, "41754")]
        [InlineData(47, "41754" + "3887" + "41545")]
        [InlineData(200, "41502" + "41476")]
        [InlineData(1234, "41495" + "41455" + "41502" + "41476" + "11950" + "41741" + "3887" + "41520")]
        public void NumberToWords_spells_each_group(int number, string words)
        {
            Assert.Equal(words, QF.NumberToWords(number));
        }

        /// <summary>
        /// Here 13 has its own entry, while 40 becomes three entries ending in the entry that 0
        /// gives.
        /// </summary>
        [Theory]
        [InlineData(0, "41414")]
        [InlineData(-1, "41423" + "41495")]
        [InlineData(13, "41875")]
        [InlineData(40, "41520" + "4963" + "41414")]
        [InlineData(47, "41520" + "4963" + "41545")]
        [InlineData(1200, "41495" + "41455" + "41502" + "41476")]
        public void NumberToWordsShort_spells_tens_digit_by_digit(int number, string words)
        {
            Assert.Equal(words, QF.NumberToWordsShort(number));
        }

        /// <summary>
        /// Case is ignored, since "a12" begins like "AB", and the trailing digits are read as a
        /// single number.
        /// </summary>
        [Theory]
        [InlineData("AB", "15285" + "4963" + "15296")]
        [InlineData("a12", "15285" + "4963" + "41598")]
        public void ToSpokenText_spells_letters_then_the_number(string text, string spoken)
        {
            Assert.Equal(spoken, QF.ToSpokenText(text));
        }

        /// <summary>
        /// The code is the frequency minus 100, times 1000, so 118.3 gives 18300. Both 250 and 99.9
        /// get the same fallback text and the code 99998.
        /// </summary>
        [Theory]
        [InlineData(118.3, "44076", "18300")]
        [InlineData(118, "44103", "18000")]
        [InlineData(250, "44019", "99998")]
        [InlineData(99.9, "44019", "99998")]
        public void Frequency_gives_its_text_and_its_position_code(double frequency, string text, string code)
        {
            Assert.Equal(text, QF.FrequencyText(frequency));
            Assert.Equal(code, QF.FrequencyCode(frequency));
        }
    }
}
