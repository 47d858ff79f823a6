/*
 * Checks geometry, attribute, spatial-reference, metadata and annotation-info objects in memory.
 * The facts cover dots kept by a line, round trips through Save and Load, fields found and deleted
 * by name, and a record's null flags. They also cover text fields cut to width without disturbing
 * their neighbours.
 */
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
using Xunit;
using Record = RalteTec.GeoObjects.Att.Record;

namespace RalteTec.Tests
{
    public class GeoObjectsTests
    {
        [Fact]
        public void DotsAppendedToAVarLineComeBackFromGet2Dots()
        {
            var line = new GeoVarLine();
            line.Append(new Dot(1, 2));
            line.Append(new Dot(3, 4));

            // Get2Dots hands back the line's vertices as a Dots collection, in the order they were
            // appended.
            Dots dots = line.Get2Dots();

            Assert.Equal(2, line.DotNum);
            Assert.Equal(2, dots.Count);
            Assert.Equal(3, dots.GetItem(1).X);
            Assert.Equal(4, dots.GetItem(1).Y);
        }

        [Fact]
        public void DotSavedAndLoadedKeepsXAndY()
        {
            byte[] saved = new Dot(12.5, -7.25).Save();
            var loaded = new Dot();

            Assert.True(loaded.Load(saved));
            Assert.Equal(12.5, loaded.X);
            Assert.Equal(-7.25, loaded.Y);
            // Load answers false for an 8-byte buffer.
            Assert.False(loaded.Load(new byte[8]));
        }

        [Fact]
        public void FieldsAreFoundByNameAndARecordKeepsItsNullFlags()
        {
            var fields = new Fields();
            var name = new Field { FieldName = "NAME", FieldType = FieldType.FldString, FieldLength = 20 };
            var code = new Field { FieldName = "CODE", FieldType = FieldType.FldLong, FieldLength = 4 };
            fields.AppendField(name);
            fields.AppendField(code);

            Assert.Equal(2, fields.Count);
            Assert.Equal(FieldType.FldLong, fields["CODE"].FieldType);
            // Deleting NAME shifts CODE from index 1 to index 0.
            Assert.True(fields.DeleteField("NAME"));
            Assert.Equal("CODE", fields[0].FieldName);

            var longName = new Field { FieldType = FieldType.FldLong, FieldName = "OWNER_OF_THE_PARCEL_NAME" };
            // The 24-character name is cut to 19 characters.
            Assert.Equal("OWNER_OF_THE_PARCEL", longName.FieldName);

            var record = new Record { Fields = fields };
            // Every field of the record is flagged null first; setting CODE from "42" then clears
            // that one flag.
            Assert.True(record.SetAllFldNULL());
            Assert.True(record.get_IsFldNULL("CODE"));
            Assert.True(record.SetFldFromStr("CODE", "42"));
            Assert.False(record.get_IsFldNULL("CODE"));
            // Through the index overload, an empty string is refused.
            Assert.False(record.SetFldFromStr(0, ""));
        }

        [Fact]
        public void SpatialReferenceKeepsItsParametersThroughSaveAndLoad()
        {
            var srs = new SRefData { SRSName = "local", Lon = 114.5, Zone = 38 };
            var copy = new SRefData();

            Assert.True(copy.Load(srs.Save()));
            Assert.Equal("local", copy.SRSName);
            Assert.Equal(114.5, copy.Lon);
            Assert.Equal(38, copy.Zone);
        }

        [Fact]
        public void ALongAliasIsCutToItsFieldAndLeavesTheAbbreviationApart()
        {
            var srs = new SRefData { Abbreviation = "UTM" };
            // The 70 characters come back as 63, and Abbreviation, set earlier, is unchanged.
            srs.Alias = new string('a', 70);

            Assert.Equal(new string('a', 63), srs.Alias);
            Assert.Equal("UTM", srs.Abbreviation);
        }

        [Fact]
        public void AMetadataDocumentKeepsItsStandardNameApartFromItsLanguage()
        {
            var doc = new GeoObjects.Metadata.MDDocument { Language = "zh", StandName = "core metadata" };

            Assert.Equal("core metadata", doc.StandName);
            Assert.Equal("zh", doc.Language);
        }

        [Fact]
        public void SwitchingTheTextBackgroundOnKeepsItsExpansionAndColour()
        {
            var info = new GeoObjects.Info.TextAnnInfo { BackExp = 2.5f, BackClr = 0xFF0000 };
            // Turning Back on keeps BackExp and BackClr as they were set.
            info.Back = true;

            Assert.True(info.Back);
            Assert.Equal(2.5f, info.BackExp);
            Assert.Equal(0xFF0000, info.BackClr);
        }
    }
}
