/*
 * Checks that the CSV writer and reader agree on a file and how they differ at bad or missing
 * fields. The first test writes two lines in Latin-1 for each separator and reads them back field
 * by field, with the reader's Separator set to the writer's before the first read. The second sets
 * an export's number format on a writer over a memory stream and checks the exact text. The third
 * reads one short line with the plain reader, which gives defaults, and then with
 * CSVReaderMitException, which throws.
 */
using System;
using System.IO;
using System.Text;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.IO
{
    /// <summary>
    /// What CSVWriter writes, CSVReader reads back; the two readers differ at missing fields and the end of the file.
    /// </summary>
    public class CsvTests
    {
        [Theory]
        [InlineData(CSVBase.SeparatorType.Komma)]
        [InlineData(CSVBase.SeparatorType.Semikolon)]
        [InlineData(CSVBase.SeparatorType.TAB)]
        public void RoundTripWithEachSeparator(CSVBase.SeparatorType separator)
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("round.csv");
                var time = new DateTime(2020, 2, 29, 23, 5, 7);
                // The reader below opens the same file only after this block has disposed the
                // writer.
                using (var writer = new CSVWriter(file, Encoding.GetEncoding("iso-8859-1")))
                {
                    writer.Separator = separator;
                    writer.WriteString("KENNUNG");
                    writer.NextLine();
                    writer.WriteString("Schächte; \"Nord\",\tSüd");
                    writer.WriteInt32(-42);
                    writer.WriteInt16(7);
                    writer.WriteDouble(0.1 + 0.2);
                    writer.WriteSingle(1.25e-7f);
                    writer.WriteBoolean(true);
                    writer.WriteBoolean(false);
                    writer.Write(time);
                    writer.Write((double?)null);
                    writer.WriteString("");
                    writer.NextLine();
                }

                using (var reader = new CSVReader(file, Encoding.GetEncoding("iso-8859-1")))
                {
                    reader.Separator = separator;
                    Assert.Equal("KENNUNG", reader.ReadString());
                    Assert.True(reader.NextLine());
                    Assert.Equal("Schächte; \"Nord\",\tSüd", reader.ReadString());
                    Assert.Equal(-42, reader.ReadInt32());
                    Assert.Equal(7, reader.ReadInt32());
                    Assert.Equal(0.1 + 0.2, reader.ReadDouble());
                    Assert.Equal(1.25e-7f, reader.ReadSingle());
                    Assert.True(reader.ReadBoolean());
                    Assert.False(reader.ReadBoolean());
                    Assert.Equal(time, reader.ReadDateTime());
                    Assert.Equal(0.0, reader.ReadDouble());
                    Assert.Equal("", reader.ReadString());
                    Assert.False(reader.NextLine());
                    Assert.True(reader.EOF);
                }
            }
        }

        [Fact]
        public void DecimalDigitsAndSeparatorOfAnExport()
        {
            var stream = new MemoryStream();
            var writer = new CSVWriter(stream);
            writer.Separator = CSVWriter.SeparatorType.Semikolon;
            writer.NumberDecimalSeparator = ",";
            writer.NumberGroupSeparator = "";
            writer.NumberDecimalDigits = 3;
            // With 3 decimals, a comma and no group separator, 12345.6789 becomes "12345,679". The
            // string after it is quoted; the number is not.
            writer.WriteDouble(12345.6789);
            writer.WriteString("a");
            writer.NextLine();
            writer.Flush();

            Assert.Equal("12345,679;\"a\"" + Environment.NewLine, Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void PlainReaderGivesDefaultsWhereTheReaderWithExceptionThrows()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("short.csv");
                // A quoted field, a number with blanks around it, a field that is not a number,
                // and only one line.
                File.WriteAllText(file, "\"X\", 1.5 ,abc\n");

                using (var reader = new CSVReader(file))
                {
                    Assert.Equal("X", reader.ReadString());
                    Assert.Equal(1.5, reader.ReadDouble());
                    // "abc" gives 0, and the reader moves on to the next field.
                    Assert.Equal(0, reader.ReadInt32());      // not a number
                    Assert.Equal(0.0, reader.ReadDouble());   // no field left
                    // There is only one line, so NextLine is false, and it stays false on a
                    // repeated call.
                    Assert.False(reader.NextLine());
                    Assert.False(reader.NextLine());
                    Assert.Equal("", reader.ReadString());
                }

                using (var reader = new CSVReaderMitException(file))
                {
                    Assert.Equal("X", reader.ReadString());
                    Assert.Equal(1.5, reader.ReadDouble());
                    // The same "abc" field throws here, and so does the next ReadString.
                    Assert.Throws<EvdaniaIoException>(() => reader.ReadInt32());
                    Assert.Throws<EvdaniaIoException>(() => reader.ReadString());
                    // This NextLine, from the last line, does not throw; it sets EOF. From then
                    // on, reads and NextLine throw.
                    reader.NextLine();
                    Assert.True(reader.EOF);
                    Assert.Throws<EvdaniaIoException>(() => reader.ReadString());
                    Assert.Throws<EvdaniaIoException>(() => reader.NextLine());
                }
            }
        }
    }
}
