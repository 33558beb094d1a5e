/*
 * Tutorial level number, text and highlights; Level is written even when zero.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Caravan.Meta.LevelMeta
{
    public class TutorialMetaData : Extensible
    {
        public int Level { get; set; }
        public List<int> Highlights { get; set; } = new List<int>();
        public string Text { get; set; }
    }
}
