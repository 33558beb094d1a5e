/*
 * One string key-value pair; a null key is not written.
 */
using ProtoBuf;

namespace Caravan.Meta.LevelMeta
{
    public class MapFieldEntry : Extensible
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
