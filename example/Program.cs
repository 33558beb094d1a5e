/*
 * Builds one level that uses every nested record type and writes it with LevelDataMetaSerializer
 * to the path given as the first command-line argument. It then reads the file back into a new
 * instance and prints each part of it. Every printed value comes from the read copy, so the output
 * shows what survived the round trip.
 */
using Caravan.Meta.LevelMeta;
using System;
using System.IO;
using System.Linq;

// Builds a small level, saves it to the file named on the command line, reads it back and prints it.
var level = new LevelMetaData { Name = "Meadow 1", Width = 2, Height = 1, MoveCount = 20 };
level.GoalList.Add(new GoalMetaData { Name = "red", Count = 10 });
level.GoalList.Add(new GoalMetaData { Name = "box", Count = 3 });
var barrel = new TiledObjectMetaData { Id = 7, Ratio = 50 };
barrel.Properties.Add(new MapFieldEntry { key = "colour", value = "blue" });
level.CellList.Add(new CellMetaData { TiledObject = barrel, BubbleCount = 1, CellItemId = 4 });
// This cell has no TiledObject, so after reading its TiledObject is null and the unset CellItemId
// reads back as 0; the print loop allows for the null with an empty property string and
// null-conditional access.
level.CellList.Add(new CellMetaData { BubbleCount = 0 });
var group = new GroupMetaData { Name = "drops", Ratio = 100, ConditionAndIsUsed = true, GeneratePerTurn = 2, DropInterval = 3, UseForDrop = 1, BarrelWeights = "1,2" };
group.Items.Add(new TiledObjectMetaData { Id = 1, Ratio = 60 });
group.Conditions.Add(new MapFieldEntry { key = "turn", value = "5" });
group.DropPosList.AddRange(new[] { 0, 1 });
level.GroupList.Add(group);
level.Stars.AddRange(new[] { 1000, 2000, 3000 });
level.Tutorial = new TutorialMetaData { Level = 1, Text = "Match three" };
level.Tutorial.Highlights.AddRange(new[] { 0, 1 });
level.PotionColorData.AddRange(new[] { 2, 5 });

var model = new LevelDataMetaSerializer();
// The write stream is disposed before the file is opened again, so the bytes are flushed and the
// file is no longer held open when it is read.
using (var file = File.Create(args[0]))
{
    model.Serialize(file, level);
}
LevelMetaData read;
using (var file = File.OpenRead(args[0]))
{
    // Passing null as the instance makes Deserialize build a new LevelMetaData instead of merging
    // into an existing one.
    read = (LevelMetaData)model.Deserialize(file, null, typeof(LevelMetaData));
}

Console.WriteLine($"{read.Name}: {read.Width}x{read.Height}, {read.MoveCount} moves, stars {string.Join(",", read.Stars)}, potions {string.Join(",", read.PotionColorData)}");
foreach (var goal in read.GoalList) Console.WriteLine($"goal {goal.Name} x{goal.Count}");
foreach (var cell in read.CellList)
{
    var obj = cell.TiledObject;
    var props = obj == null ? "" : string.Join(",", obj.Properties.Select(p => p.key + "=" + p.value));
    Console.WriteLine($"cell item {cell.CellItemId}, bubbles {cell.BubbleCount}, object {obj?.Id} ({obj?.Ratio}%) {props}");
}
foreach (var g in read.GroupList)
{
    Console.WriteLine($"group {g.Name}: ratio {g.Ratio}, items {string.Join(",", g.Items.Select(i => i.Id))}, conditions {string.Join(",", g.Conditions.Select(c => c.key + "=" + c.value))} (used {g.ConditionAndIsUsed}), {g.GeneratePerTurn} per turn, every {g.DropInterval} turns at {string.Join(",", g.DropPosList)}, use {g.UseForDrop}, barrels {g.BarrelWeights}");
}
Console.WriteLine($"tutorial {read.Tutorial.Level}: \"{read.Tutorial.Text}\", highlights {string.Join(",", read.Tutorial.Highlights)}");
