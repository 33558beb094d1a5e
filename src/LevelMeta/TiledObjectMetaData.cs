/*
 * Object with Id, Ratio and key-value Properties; Id and Ratio are always written.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Caravan.Meta.LevelMeta
{
    public class TiledObjectMetaData : Extensible
    {
        public int Id { get; set; }
        public int Ratio { get; set; }
        public List<MapFieldEntry> Properties { get; set; } = new List<MapFieldEntry>();
    }
}
