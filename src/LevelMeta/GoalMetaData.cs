/*
 * Named goal with a count; Extensible keeps unknown fields.
 */
using ProtoBuf;

namespace Caravan.Meta.LevelMeta
{
    public class GoalMetaData : Extensible
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
