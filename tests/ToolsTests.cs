/*
 * Exercises the reader's helper tools with xUnit tests covering configuration-file language
 * storage, hex and decimal digit checks, hex, byte and Unicode-hex conversions, and Excel round
 * trips. The language test calls CreateXML first so setLanguage writes into a fresh file, and a
 * second CreateXML must bring the stored value back to "en-US". The Excel theory writes, then
 * reads, one temp file for each extension and header setting, disposing each helper before
 * reopening the file.
 */
using System.Data;
using System.IO;
using UHF_Reader.Tools;
using Xunit;

namespace UHF_Reader.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void LanguageIsKeptInConfigureXmlAndCreateXmlResetsIt()
        {
            ConfigTools.CreateXML();
            ConfigTools.setLanguage("zh-CN");
            Assert.Equal("zh-CN", ConfigTools.getLanguage());
            ConfigTools.CreateXML();
            Assert.Equal("en-US", ConfigTools.getLanguage());
        }

        [Fact]
        public void DigitChecksAcceptOnlyTheirCharactersAndNoEmptyString()
        {
            Assert.True(DataTools.CheckDigit("09afAF"));
            Assert.False(DataTools.CheckDigit("0G"));
            Assert.False(DataTools.CheckDigit(""));
            Assert.True(DataTools.CheckDecimal("0189"));
            Assert.False(DataTools.CheckDecimal("12A"));
            Assert.False(DataTools.CheckDecimal(""));
        }

        [Fact]
        public void HexStringsAndBytesConvertBothWays()
        {
            byte[] bytes = new byte[3];
            DataTools.HexStringToBytes("0a1BfF", bytes);
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0xFF }, bytes);
            Assert.Equal("0A1BFF", DataTools.BytesToHexString(bytes, 3));
            Assert.Equal("0A", DataTools.ByteToHexString(0x0A));
            Assert.Equal(0x7F, DataTools.HexStringToByte("7f"));
            // A three-character input must give 0, not a parse of its first two digits.
            Assert.Equal(0, DataTools.HexStringToByte("7f0"));
            // Characters are grouped in pairs, each followed by a space, and the unpaired trailing
            // "E" is dropped.
            Assert.Equal("AB CD ", DataTools.StringAddPlace("ABCDE"));
        }

        [Fact]
        public void UnicodeHexRoundTrip()
        {
            // "A" is code point 0x0041, so "4100" shows the low byte comes first (little-endian).
            Assert.Equal("4100", DataTools.HanziToUnicodeHexString("A"));
            Assert.Equal("读卡器A", DataTools.UnicodeHexStringToHanzi(DataTools.HanziToUnicodeHexString("读卡器A")));
        }

        [Theory]
        [InlineData(".xlsx")]
        [InlineData(".xls")]
        public void TableIsWrittenAndReadBackWithAndWithoutHeader(string extension)
        {
            DataTable table = new DataTable();
            table.Columns.Add("EPC");
            table.Columns.Add("Count");
            table.Rows.Add("E2001234", "3");
            table.Rows.Add("E2005678", "1");
            string file = Path.Combine(Path.GetTempPath(), "excel-test" + extension);
            foreach (bool header in new[] { true, false })
            {
                using (ExcelHelper excel = new ExcelHelper(file))
                {
                    // The count is rows written: two data rows, plus one header row when header is
                    // true.
                    Assert.Equal(header ? 3 : 2, excel.DataTableToExcel(table, "Tags", header));
                }
                using (ExcelHelper excel = new ExcelHelper(file))
                {
                    DataTable read = excel.ExcelToDataTable("Tags", header);
                    Assert.Equal(2, read.Rows.Count);
                    // Without a header row, read columns get generated names, so the second
                    // becomes "Column2".
                    Assert.Equal(header ? "Count" : "Column2", read.Columns[1].ColumnName);
                    Assert.Equal(new object[] { "E2005678", "1" }, read.Rows[1].ItemArray);
                }
            }
            File.Delete(file);
        }

        [Fact]
        public void UnknownExtensionIsNotWritten()
        {
            string file = Path.Combine(Path.GetTempPath(), "excel-test.txt");
            using (ExcelHelper excel = new ExcelHelper(file))
            {
                // An extension other than .xlsx or .xls makes the write return -1.
                Assert.Equal(-1, excel.DataTableToExcel(new DataTable(), "Tags", true));
            }
            File.Delete(file);
        }
    }
}
