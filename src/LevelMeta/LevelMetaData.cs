/*
 * Root record of a level, holding goals, cells, groups, star values, a tutorial and potion colour
 * numbers. Width, Height and MoveCount are always written; lists start empty, and reading into an
 * existing instance appends to them.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Caravan.Meta.LevelMeta
{
    public class LevelMetaData : Extensible
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int MoveCount { get; set; }
        public List<GoalMetaData> GoalList { get; set; } = new List<GoalMetaData>();
        public List<CellMetaData> CellList { get; set; } = new List<CellMetaData>();
        public List<GroupMetaData> GroupList { get; set; } = new List<GroupMetaData>();
        public List<int> Stars { get; set; } = new List<int>();
        public TutorialMetaData Tutorial { get; set; }
        public List<int> PotionColorData { get; set; } = new List<int>();
    }
}
