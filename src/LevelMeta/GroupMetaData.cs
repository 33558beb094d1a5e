/*
 * Holds a group's settings: tiled objects, key-value conditions and drop positions. Ratio,
 * ConditionAndIsUsed and GeneratePerTurn are written even when zero or false, while a zero
 * DropInterval or UseForDrop and an empty BarrelWeights are left out.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Caravan.Meta.LevelMeta
{
    public class GroupMetaData : Extensible
    {
        public string Name { get; set; }
        public int Ratio { get; set; }
        public bool ConditionAndIsUsed { get; set; }
        public int GeneratePerTurn { get; set; }
        public List<TiledObjectMetaData> Items { get; set; } = new List<TiledObjectMetaData>();
        public List<MapFieldEntry> Conditions { get; set; } = new List<MapFieldEntry>();
        public int DropInterval { get; set; }
        public List<int> DropPosList { get; set; } = new List<int>();
        public int UseForDrop { get; set; }
        public string BarrelWeights { get; set; }
    }
}
