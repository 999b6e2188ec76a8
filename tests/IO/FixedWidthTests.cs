using System.IO;
using System.Xml;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.IO
{
    /// <summary>
    /// Fixed-width fields as the plant and inflow files use them, and the element readers of the XML project files.
    /// </summary>
    public class FixedWidthTests
    {
        [Fact]
        public void ReadersReadWhatFortranWriterWrites()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("fixed.txt");
                using (var writer = new FortranWriter(file))
                {
                    // A(7) cuts the text to its first seven characters: "GESIM 4".
                    writer.A(7, "GESIM 4 und mehr");
                    writer.NextLine();
                    // The value is right-aligned in 10 columns, giving seven blanks and "-17".
                    writer.I(10, -17);
                    writer.F(10, 3, 1.0725);
                    writer.X(5);
                    // 12.5 as F(6,3) is "12.500", which fills all six columns. The line is 10 + 10
                    // + 5 + 6 = 31 columns.
                    writer.F(6, 3, 12.5);
                    writer.NextLine();
                    // 123.0 with two decimals needs "123.00", six characters, so the four columns
                    // are filled with stars. WriteLine then continues the same line and ends it.
                    writer.F(4, 2, 123.0);
                    writer.WriteLine(" Rest");
                }
                Assert.Equal(new[] { "GESIM 4", "       -17     1.073     12.500", "**** Rest" }, File.ReadAllLines(file));

                using (var reader = new FortranReaderMitException(file))
                {
                    Assert.Equal("GESIM 4", reader.A(7));
                    reader.NextLine();
                    Assert.Equal(-17, reader.I(10));
                    // 1.073 is read back, not 1.0725, because the write rounded it to three
                    // decimals.
                    Assert.Equal(1.073, reader.F(10, 3));
                    reader.X(5);
                    Assert.Equal(12.5, reader.F(6, 3));
                    // Columns past the end of the line count as blanks and give 0 without an
                    // exception.
                    Assert.Equal(0, reader.I(9));          // past the end of the line: blanks
                    // ReReadLine starts the current line again from its first column, so -17 is
                    // read once more.
                    reader.ReReadLine();
                    Assert.Equal(-17, reader.I(10));
                    reader.NextLine();
                    Assert.Throws<EvdaniaIoException>(() => reader.F(4, 2));   // overflow written as ****
                    // ReadLine returns " Rest", so the failed F still moved past its four columns.
                    Assert.Equal(" Rest", reader.ReadLine());
                }

                var plain = new FortranReader(file);
                // MaxRow is the file's line count, 3. The reader starts on the first line, so one
                // NextLine reaches the line with -17.
                Assert.Equal(3, plain.MaxRow);
                plain.NextLine();
                plain.I(out short s, 10);
                Assert.Equal(-17, s);
                plain.F(out double d, 10, 3);
                Assert.Equal(1.073, d);
                plain.Close();
            }
        }

        [Fact]
        public void RealWithoutDecimalPointHasImpliedDecimals()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("implied.txt");
                // The fields are "     12345", "      2.5 " and the remaining blanks.
                File.WriteAllText(file, "     12345      2.5          \n");
                using (var reader = new FortranReaderMitException(file))
                {
                    // A field without a point gets three implied decimals: 12345 becomes 12.345.
                    Assert.Equal(12.345, reader.F(10, 3));
                    // A written point overrides the implied decimals.
                    Assert.Equal(2.5, reader.F(10, 3));
                    Assert.Equal(0.0, reader.F(10, 3));    // blank field
                }
            }
        }

        [Fact]
        public void EndOfFileThrowsOnlyInTheReaderWithException()
        {
            using (var folder = new TestFolder())
            {
                string file = folder.File("end.txt");
                // There are 19 blanks and then six digits. X(16) skips 16 columns, and I(9) reads
                // columns 17 to 25, "   888888".
                File.WriteAllText(file, "                   888888\n");

                using (var reader = new FortranReaderMitException(file))
                {
                    reader.X(16);
                    Assert.Equal(888888, reader.I(9));
                    // NextLine from the only line does not throw; it sets EOF, after which the
                    // reads and moves below throw.
                    reader.NextLine();
                    Assert.True(reader.EOF);
                    Assert.Throws<EvdaniaIoException>(() => reader.I(9));
                    Assert.Throws<EvdaniaIoException>(() => reader.NextLine());
                    Assert.Throws<EvdaniaIoException>(() => reader.MoveLines(2));
                }

                var plain = new FortranReader(file);
                Assert.False(plain.NextLine());
                Assert.True(plain.EOF);
                Assert.False(plain.NextLine());
                plain.I(out int value, 9);
                Assert.Equal(0, value);
            }
        }

        [Fact]
        public void XmlElementReadersLeaveTheReaderOnTheEndOfTheElement()
        {
            var tr = new XmlTextReader(new StringReader(
                "<Schacht id=\"7\"><Bezeichnung>S1</Bezeichnung><Beschreibung /><mNN>101.25</mNN><GanglinieZulauf>True</GanglinieZulauf></Schacht>"));
            // The first Read stands on the Schacht element, where its attributes can be read.
            tr.Read();
            Assert.Equal(7, XMLHelper.getAttributeInt32(tr, "id"));
            Assert.False(XMLHelper.AttributeExists(tr, "typ"));
            string name = null, text = null;
            double mNN = 0;
            bool zulauf = false;
            while (tr.Read())
            {
                if (tr.NodeType != XmlNodeType.Element) continue;
                // Each helper reads the element's content. The loop's next Read goes on after that
                // element, so each sibling is handled once. The empty Beschreibung gives "",
                // "101.25" is parsed with a point, and "True" gives true.
                if (tr.Name == "Bezeichnung") name = XMLHelper.getElementString(tr);
                else if (tr.Name == "Beschreibung") text = XMLHelper.getElementString(tr);
                else if (tr.Name == "mNN") mNN = XMLHelper.getElementDouble(tr);
                else if (tr.Name == "GanglinieZulauf") zulauf = XMLHelper.getElementBoolean(tr);
            }
            Assert.Equal("S1", name);
            Assert.Equal("", text);
            Assert.Equal(101.25, mNN);
            Assert.True(zulauf);
        }
    }
}
