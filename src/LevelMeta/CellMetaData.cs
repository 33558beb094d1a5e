/*
 * Holds a cell's optional tiled object and two counts, keeping unknown fields.
 */
using ProtoBuf;

namespace Caravan.Meta.LevelMeta
{
    public class CellMetaData : Extensible
    {
        public TiledObjectMetaData TiledObject { get; set; }
        public int BubbleCount { get; set; }
        public int CellItemId { get; set; }
    }
}
