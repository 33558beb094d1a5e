/*
 * Checks LevelDataMetaSerializer against exact protobuf bytes written as hex: which field number
 * each property uses, which zero or empty values are still written, round trips, unknown-field
 * retention, packed lists, merging into an existing object and refusal of types the model does not
 * know. Every test goes through Write and Read, which convert between objects and hex, so expected
 * output can be compared as strings.
 */
using Caravan.Meta.LevelMeta;
using System;
using System.IO;
using Xunit;

public class LevelDataMetaSerializerTests
{
    readonly LevelDataMetaSerializer model = new LevelDataMetaSerializer();

    class SubCell : CellMetaData { public int Extra { get; set; } }
    class Outside { public int Value { get; set; } }

    /// <summary>
    /// ToArray returns everything written, whatever the stream position, so no rewind is needed.
    /// </summary>
    byte[] Write(object value)
    {
        var stream = new MemoryStream();
        model.Serialize(stream, value);
        return stream.ToArray();
    }

    /// <summary>
    /// Decodes the hex and deserializes it as type. When into is null a new object is built;
    /// otherwise the bytes are merged into into, and that same object is returned.
    /// </summary>
    object Read(string hex, Type type, object into = null) =>
        model.Deserialize(new MemoryStream(Convert.FromHexString(hex)), into, type);

    [Fact]
    public void WritesLevelWithFieldNumbersAndRules()
    {
        var tiled = new TiledObjectMetaData { Id = 1 };
        tiled.Properties.Add(new MapFieldEntry { key = "k", value = "v" });
        var group = new GroupMetaData { BarrelWeights = "" };
        group.DropPosList.AddRange(new[] { 300, -1 });
        var level = new LevelMetaData { Name = "L", Width = 2, Height = 3, Tutorial = new TutorialMetaData { Text = "t" } };
        level.GoalList.Add(new GoalMetaData { Name = "g" });
        level.CellList.Add(new CellMetaData { TiledObject = tiled });
        level.GroupList.Add(group);
        level.Stars.Add(1);
        level.Tutorial.Highlights.Add(2);
        level.PotionColorData.Add(3);

        // Level field 1 holds Name "L", and fields 2 to 4 hold Width, Height and a zero MoveCount.
        // In the cell (field 6), the TiledObject (field 1) writes Id 1, Ratio 0 and its property.
        // The group (field 7) writes DropPosList unpacked under field 8: 300 as AC02 and -1 as a
        // ten-byte varint. The empty BarrelWeights and the null names are skipped.
        Assert.Equal("0A014C" + "1002" + "1803" + "2000" + "2A050A01671000"
            + "32100A0C080110001A060A016B1201761000"
            + "3A14" + "100018002000" + "40AC02" + "40FFFFFFFFFFFFFFFFFF01"
            + "4001" + "4A07080010021A0174" + "5003", Convert.ToHexString(Write(level)));
    }

    [Fact]
    public void ReadsBackEveryFieldOfALevel()
    {
        var tiled = new TiledObjectMetaData { Id = 7, Ratio = 50 };
        tiled.Properties.Add(new MapFieldEntry { key = "colour", value = "blue" });
        var group = new GroupMetaData { Name = "drops", Ratio = 100, ConditionAndIsUsed = true, GeneratePerTurn = 2, DropInterval = 3, UseForDrop = 1, BarrelWeights = "1,2" };
        group.Items.Add(new TiledObjectMetaData { Id = 8, Ratio = 60 });
        group.Conditions.Add(new MapFieldEntry { key = "turn", value = "5" });
        group.DropPosList.AddRange(new[] { 4, -5 });
        var level = new LevelMetaData { Name = "Meadow", Width = 9, Height = 8, MoveCount = 20, Tutorial = new TutorialMetaData { Level = 1, Text = "Match" } };
        level.GoalList.Add(new GoalMetaData { Name = "red", Count = 10 });
        level.CellList.Add(new CellMetaData { TiledObject = tiled, BubbleCount = 2, CellItemId = 4 });
        level.GroupList.Add(group);
        level.Stars.AddRange(new[] { 1000, 2000 });
        level.Tutorial.Highlights.AddRange(new[] { 6, 7 });
        level.PotionColorData.AddRange(new[] { 2, 5 });

        var read = (LevelMetaData)model.Deserialize(new MemoryStream(Write(level)), null, typeof(LevelMetaData));

        Assert.Equal(("Meadow", 9, 8, 20), (read.Name, read.Width, read.Height, read.MoveCount));
        Assert.Equal(("red", 10), (Assert.Single(read.GoalList).Name, read.GoalList[0].Count));
        var cell = Assert.Single(read.CellList);
        Assert.Equal((7, 50, 2, 4), (cell.TiledObject.Id, cell.TiledObject.Ratio, cell.BubbleCount, cell.CellItemId));
        Assert.Equal(("colour", "blue"), (Assert.Single(cell.TiledObject.Properties).key, cell.TiledObject.Properties[0].value));
        var g = Assert.Single(read.GroupList);
        Assert.Equal(("drops", 100, true, 2, 3, 1, "1,2"), (g.Name, g.Ratio, g.ConditionAndIsUsed, g.GeneratePerTurn, g.DropInterval, g.UseForDrop, g.BarrelWeights));
        Assert.Equal((8, 60), (Assert.Single(g.Items).Id, g.Items[0].Ratio));
        Assert.Equal(("turn", "5"), (Assert.Single(g.Conditions).key, g.Conditions[0].value));
        // -5 comes back as -5 even though it was written as a ten-byte varint.
        Assert.Equal(new[] { 4, -5 }, g.DropPosList);
        Assert.Equal(new[] { 1000, 2000 }, read.Stars);
        Assert.Equal((1, "Match"), (read.Tutorial.Level, read.Tutorial.Text));
        Assert.Equal(new[] { 6, 7 }, read.Tutorial.Highlights);
        Assert.Equal(new[] { 2, 5 }, read.PotionColorData);
    }

    [Fact]
    public void KeepsUnknownFieldsThroughReadAndWrite()
    {
        // Field 15 (varint 5) inside a goal, field 20 (string "hi") at the end of the level.
        const string hex = "0A014C100018002000" + "2A070A016710007805" + "A20102" + "6869";
        var read = (LevelMetaData)Read(hex, typeof(LevelMetaData));
        Assert.Equal("g", Assert.Single(read.GoalList).Name);
        // Writing the read object reproduces the input exactly, so unknown fields are kept and
        // written back after the known fields of the message that held them.
        Assert.Equal(hex, Convert.ToHexString(Write(read)));
    }

    [Fact]
    public void WritesAndReadsEachTypeOnItsOwn()
    {
        var cases = new (object value, string hex)[] {
            (new CellMetaData { CellItemId = 5 }, "10001805"),
            (new GoalMetaData { Name = "a" }, "0A01611000"),
            (new GroupMetaData { UseForDrop = 1 }, "1000180020004801"),
            (new LevelMetaData { MoveCount = 9 }, "100018002009"),
            (new MapFieldEntry { value = "v" }, "120176"),
            (new TiledObjectMetaData { Ratio = 4 }, "08001004"),
            (new TutorialMetaData { Text = "t" }, "08001A0174"),
        };
        // For each type, the written bytes, a read that returns the same concrete type, a rewrite
        // of the read object and a rewrite of a DeepClone must all match the expected hex.
        foreach (var (value, hex) in cases)
        {
            Assert.Equal(hex, Convert.ToHexString(Write(value)));
            var read = Read(hex, value.GetType());
            Assert.IsType(value.GetType(), read);
            Assert.Equal(hex, Convert.ToHexString(Write(read)));
            Assert.Equal(hex, Convert.ToHexString(Write(model.DeepClone(value))));
        }
    }

    [Fact]
    public void RefusesSubtypesAndUnknownTypes()
    {
        var level = new LevelMetaData();
        level.CellList.Add(new SubCell());
        // A CellMetaData subclass is rejected both inside a list and at top level, and a type
        // unrelated to the model is rejected on write and on read.
        Assert.Contains("sub-type", Assert.Throws<InvalidOperationException>(() => Write(level)).Message);
        Assert.Throws<InvalidOperationException>(() => Write(new SubCell()));
        Assert.Throws<InvalidOperationException>(() => Write(new Outside()));
        Assert.Throws<InvalidOperationException>(() => Read("0801", typeof(Outside)));
    }

    [Fact]
    public void WritesZeroFieldsThatAreAlwaysPresentAndOmitsTheRest()
    {
        // Null lists are skipped like empty ones, but Width, Height and MoveCount still appear as
        // zeros.
        var level = new LevelMetaData { GoalList = null, CellList = null, GroupList = null, Stars = null, PotionColorData = null };
        Assert.Equal("100018002000", Convert.ToHexString(Write(level)));
        var group = new GroupMetaData { BarrelWeights = "", Items = null, Conditions = null, DropPosList = null };
        Assert.Equal("100018002000", Convert.ToHexString(Write(group)));
        Assert.Equal("1000", Convert.ToHexString(Write(new CellMetaData())));
        // An empty stream gives a group with default values and a null BarrelWeights, not an empty
        // string.
        var empty = (GroupMetaData)Read("", typeof(GroupMetaData));
        Assert.Equal((0, 0, null), (empty.DropInterval, empty.UseForDrop, empty.BarrelWeights));
    }

    [Fact]
    public void ReadsPackedRepeatedInts()
    {
        // Stars packed [1,2]; group with DropPosList packed [5,6]; tutorial with Highlights packed [3,4];
        // PotionColorData packed [7] followed by an unpacked 8.
        var read = (LevelMetaData)Read("4202" + "0102" + "3A04" + "42020506" + "4A04" + "12020304" + "520107" + "5008", typeof(LevelMetaData));
        Assert.Equal(new[] { 1, 2 }, read.Stars);
        Assert.Equal(new[] { 5, 6 }, Assert.Single(read.GroupList).DropPosList);
        Assert.Equal(new[] { 3, 4 }, read.Tutorial.Highlights);
        Assert.Equal(new[] { 7, 8 }, read.PotionColorData);
    }

    [Fact]
    public void MergesIntoTheGivenInstance()
    {
        var level = new LevelMetaData { Name = "kept", Tutorial = new TutorialMetaData { Level = 1 } };
        level.Stars.Add(1);
        level.Tutorial.Highlights.Add(1);
        var tutorial = level.Tutorial;
        // Star 2, Tutorial {Highlights 2}, Goal "a", Tutorial {Text "t"}, Star 3.
        var read = Read("4002" + "4A021002" + "2A030A0161" + "4A031A0174" + "4003", typeof(LevelMetaData), level);
        // Merging returns the given object, keeps fields absent from the stream, appends to lists
        // and merges each Tutorial occurrence into the existing instance rather than replacing it.
        Assert.Same(level, read);
        Assert.Equal("kept", level.Name);
        Assert.Equal(new[] { 1, 2, 3 }, level.Stars);
        Assert.Same(tutorial, level.Tutorial);
        Assert.Equal((1, "t"), (tutorial.Level, tutorial.Text));
        Assert.Equal(new[] { 1, 2 }, tutorial.Highlights);
        Assert.Single(level.GoalList);
        // A second TiledObject field in a cell merges into the first.
        var cell = (CellMetaData)Read("0A020805" + "0A021006", typeof(CellMetaData));
        Assert.Equal((5, 6), (cell.TiledObject.Id, cell.TiledObject.Ratio));
    }
}
