/*
 * Reads and writes a fixed set of level metadata types in the protobuf wire format, with
 * hand-written field-by-field code instead of reflection. The base model calls GetKeyImpl to turn
 * a type into an index into knownTypes. It then calls Serialize or Deserialize with that index,
 * and they dispatch to the matching static Write or Read overload. Nested messages and lists
 * recurse through the same overloads. Each Write brackets a child with StartSubItem and EndSubItem
 * so it gets a length prefix. Unknown fields met on read are kept on the object and written back
 * out after the known fields.
 */
using Caravan.Meta.LevelMeta;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

/// <summary>
/// A TypeModel whose whole type table is the static knownTypes array, so only those seven types can
/// be handled. Any other type gets key -1 and is never dispatched.
/// </summary>
public sealed class LevelDataMetaSerializer : TypeModel
{

    /// <summary>
    /// Array.IndexOf compares by reference equality, so only the exact listed type matches. A
    /// subclass or an unlisted type returns -1, which tells the base model that the type is unknown
    /// here.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        return System.Array.IndexOf(knownTypes, type);
    }
    /// <summary>
    /// The position of each type in this array is its key. The case numbers in Serialize and
    /// Deserialize must follow the same order: LevelMetaData is at index 3, so case 3 must handle
    /// it. Inserting or reordering an entry without updating both switches sends values to the
    /// wrong overload and causes an invalid cast.
    /// </summary>
    static readonly Type[] knownTypes = new Type[] {
        typeof(CellMetaData) ,typeof(GoalMetaData) ,typeof(GroupMetaData) ,typeof(LevelMetaData) ,typeof(MapFieldEntry) ,typeof(TiledObjectMetaData) ,typeof(TutorialMetaData)
    };
    /// <summary>
    /// Writes the fields in ascending field-number order. Optional fields are skipped when null or
    /// zero, and BubbleCount is always written. The caller must already have opened the sub-item or
    /// the root message.
    /// </summary>
    static void Write(CellMetaData obj, ProtoWriter dest)
    {
        // Rejects an instance whose runtime type is a subclass, because only the fields of the
        // exact declared type are written. The subclass's extra data would otherwise be lost
        // without notice.
        if (obj.GetType() != typeof(CellMetaData))
        {
            ThrowUnexpectedSubtype(typeof(CellMetaData), obj.GetType());
        }
        {
            TiledObjectMetaData tmp1 = obj.TiledObject;
            // A null TiledObject writes nothing for field 1. Because field 1 is then absent, the
            // reader keeps whatever TiledObject the target instance already had.
            if (tmp1 != null)
            {
                // WireType.String means length-delimited. Field 1 gets tag byte (1<<3)|2 = 10,
                // followed by the child's byte length and then its bytes.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The token from StartSubItem must be passed to EndSubItem after the child is
                // written. That pairing is what lets the writer fill in the child's length prefix.
                var token1 = ProtoWriter.StartSubItem(tmp1, dest);
                Write(tmp1, dest);
                ProtoWriter.EndSubItem(token1, dest);
            }
        }
        {
            // BubbleCount is written even when it is 0. A round trip therefore always carries
            // field 2, while CellItemId below is omitted at its default.
            int  tmp = obj.BubbleCount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            int  tmp = obj.CellItemId;
            // Zero is omitted, so a reader sees no field 3 and leaves CellItemId at whatever value
            // the target instance already holds. For a freshly created instance that is its
            // initial value.
            if (tmp != default(int))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        // Re-emits unknown fields that Read stored on this object in its default branch. They
        // therefore survive a read-modify-write round trip, placed after all known fields.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Merges into the given instance when it is non-null. Otherwise it creates one the first time
    /// any field arrives, or at the end if no field arrives. Fields absent from the input keep
    /// their current values on a passed-in instance.
    /// </summary>
    static CellMetaData Read(CellMetaData single, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream. That is what
        // stops the loop for both nested and root messages.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Each case creates the instance lazily and registers it with NoteObject
                    // before reading any field into it. This is the same pattern in every branch,
                    // so a message whose first field is any number still gets an object.
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new CellMetaData(), source);
                    }
                    // The existing TiledObject is passed into the nested Read, so a second field 1
                    // merges into the same child instead of replacing it.
                    TiledObjectMetaData tmp1 = single.TiledObject;
                    var tokenId1 = ProtoReader.StartSubItem(source);
                    tmp1 = Read(tmp1, source);
                    ProtoReader.EndSubItem(tokenId1, source);
                    // The nested Read never returns null here, but the guard keeps an existing
                    // child from being cleared.
                    if (tmp1 != null) { single.TiledObject = tmp1; }
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new CellMetaData(), source);
                    }
                    single.BubbleCount = source.ReadInt32();
                    continue;
                case 3:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new CellMetaData(), source);
                    }
                    single.CellItemId = source.ReadInt32();
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new CellMetaData(), source);
                    }
                    // Any field number not listed above is stored on the instance instead of being
                    // skipped. The matching Write call appends it back out, so newer fields
                    // survive an older reader.
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        // An empty message has zero fields and never enters the switch. This still produces a
        // registered default instance rather than returning null.
        if (single == null)
        {
            ProtoReader.NoteObject(single = new CellMetaData(), source);
        }
        return single;

    }
    /// <summary>
    /// The Name field is omitted only when it is null. An empty string is still written as a
    /// zero-length field 1.
    /// </summary>
    static void Write(GoalMetaData obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(GoalMetaData))
        {
            ThrowUnexpectedSubtype(typeof(GoalMetaData), obj.GetType());
        }
        {
            string  tmp = obj.Name;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            // Count is always written, so a goal with Count 0 still carries field 2 with tag 16
            // and value 0.
            int  tmp = obj.Count;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Same merge-or-create reading as the other types. Name changes only if field 1 is present,
    /// and Count only if field 2 is present.
    /// </summary>
    static GoalMetaData Read(GoalMetaData single, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GoalMetaData(), source);
                    }
                    string tmp1 = source.ReadString();
                    // ReadString on a present field yields a string, so the null check only keeps
                    // the assignment pattern uniform. An empty field 1 sets Name to "".
                    if (tmp1 != null) 
                    { 
                        single.Name = tmp1; 
                    }
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GoalMetaData(), source);
                    }
                    single.Count = source.ReadInt32();
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GoalMetaData(), source);
                    }
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        if (single == null)
        {
            ProtoReader.NoteObject(single = new GoalMetaData(), source);
        }
        return single;

    }
    /// <summary>
    /// Fields 2 to 4 are always written. Fields 7 and 9 are skipped at zero, and BarrelWeights is
    /// skipped when null or empty. Repeated fields 5, 6 and 8 produce one entry per list element.
    /// </summary>
    static void Write(GroupMetaData obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(GroupMetaData))
        {
            ThrowUnexpectedSubtype(typeof(GroupMetaData), obj.GetType());
        }
        {
            string  tmp = obj.Name;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            int  tmp = obj.Ratio;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            // The bool is written as a varint, 0 or 1, even when false, so field 3 is always
            // present in the output.
            bool tmp = obj.ConditionAndIsUsed;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp, dest);
        }
        {
            int  tmp = obj.GeneratePerTurn;
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            // Each list element becomes its own field-5 entry with its own length prefix; the list
            // has no surrounding container. An empty or null list writes nothing.
            List<TiledObjectMetaData> tmp = obj.Items;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Each condition is a key/value pair written as a nested MapFieldEntry message under
            // field 6, in list order.
            List<MapFieldEntry> tmp = obj.Conditions;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            int  tmp = obj.DropInterval;
            if (tmp != default(int))
            {
                ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // Integers are written unpacked, one header per value. The list [2, 4] becomes tag 64,
            // 2, tag 64, 4. The reader accepts this form and the packed form.
            List<int> tmp = obj.DropPosList;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    ProtoWriter.WriteInt32(tmp1, dest);
                }
            }
        }
        {
            int  tmp = obj.UseForDrop;
            if (tmp != default(int))
            {
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.BarrelWeights;
            // Unlike Name, an empty string is also skipped here. After a round trip, an empty
            // BarrelWeights is read back as an absent field, and the target's existing value is
            // kept.
            if (!string.IsNullOrEmpty(tmp))
            {
                ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads every GroupMetaData field by number. Repeated fields 5, 6 and 8 consume every
    /// consecutive entry with the same number in one pass of the outer loop.
    /// </summary>
    static GroupMetaData Read(GroupMetaData single, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    string tmp1 = source.ReadString();
                    if (tmp1 != null) 
                    { 
                        single.Name = tmp1; 
                    }
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    single.Ratio = source.ReadInt32();
                    continue;
                case 3:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    single.ConditionAndIsUsed = source.ReadBoolean();
                    continue;
                case 4:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    single.GeneratePerTurn = source.ReadInt32();
                    continue;
                case 5:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    List<TiledObjectMetaData> tmp5 = single.Items;

                    if (tmp5 == null) 
                    { 
                        tmp5 = new List<TiledObjectMetaData>(); 
                    }
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
        					var tokenId5 = ProtoReader.StartSubItem(source);
        					// Each element is read with a null target, so every entry creates a
        					// new TiledObjectMetaData rather than merging into an existing
        					// element.
        					TiledObjectMetaData tmp5d = Read((TiledObjectMetaData)null, source);
        					ProtoReader.EndSubItem(tokenId5, source);
					        tmp5.Add(tmp5d);
				        } while (source.TryReadFieldHeader(num));
			        }
                    continue;
                case 6:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    List<MapFieldEntry> tmp6 = single.Conditions;

                    if (tmp6 == null) 
                    { 
                        tmp6 = new List<MapFieldEntry>(); 
                    }
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
        					var tokenId6 = ProtoReader.StartSubItem(source);
        					// Conditions elements are read the same way as Items, each into a new
        					// MapFieldEntry created by the nested Read.
        					MapFieldEntry tmp6d = Read((MapFieldEntry)null, source);
        					ProtoReader.EndSubItem(tokenId6, source);
					        tmp6.Add(tmp6d);
				        } while (source.TryReadFieldHeader(num));
			        }
                    continue;
                case 7:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    single.DropInterval = source.ReadInt32();
                    continue;
                case 8:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    List<int> tmp8 = single.DropPosList;

                    if (tmp8 == null) 
                    { 
                        tmp8 = new List<int>(); 
                    }
                    // A length-delimited wire type on an int field marks the packed form. For
                    // values 2 and 4 under field 8 that is tag 66, length 2, then 2 and 4.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    { /* packed */
                        
                        var tokenId8 = ProtoReader.StartSubItem(source);
                        // HasSubValue reports whether bytes remain inside the packed block.
                        // Reading stops exactly at the block's end before EndSubItem closes it.
                        while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
					        tmp8.Add(source.ReadInt32());
						}
                        ProtoReader.EndSubItem(tokenId8, source);
                    }
                    else
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
					        tmp8.Add(source.ReadInt32());
				        } while (source.TryReadFieldHeader(num));
                    }
                    continue;
                case 9:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    single.UseForDrop = source.ReadInt32();
                    continue;
                case 10:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    // BarrelWeights is assigned whenever field 10 is present, including an empty
                    // string sent by another writer.
                    string tmp10 = source.ReadString();
                    if (tmp10 != null) 
                    { 
                        single.BarrelWeights = tmp10; 
                    }
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new GroupMetaData(), source);
                    }
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        if (single == null)
        {
            ProtoReader.NoteObject(single = new GroupMetaData(), source);
        }
        return single;

    }
    /// <summary>
    /// Name is skipped only when null. Width, Height and MoveCount are always written, lists
    /// produce one entry per element, and Tutorial is skipped when null.
    /// </summary>
    static void Write(LevelMetaData obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(LevelMetaData))
        {
            ThrowUnexpectedSubtype(typeof(LevelMetaData), obj.GetType());
        }
        {
            string  tmp = obj.Name;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            // Width and Height are always emitted, so a level with 0×0 size still writes fields 2
            // and 3 with value 0.
            int  tmp = obj.Width;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            int  tmp = obj.Height;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            int  tmp = obj.MoveCount;
            ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            // Goals, cells and groups are each written as a sequence of nested messages in list
            // order. The reader gets the elements back in that order because it adds entries as
            // they arrive.
            List<GoalMetaData> tmp = obj.GoalList;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<CellMetaData> tmp = obj.CellList;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            List<GroupMetaData> tmp = obj.GroupList;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Stars is written unpacked under field 8, one varint per entry. The list [1, 2, 3]
            // produces three headers and three values.
            List<int> tmp = obj.Stars;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    ProtoWriter.WriteInt32(tmp1, dest);
                }
            }
        }
        {
            // Tutorial is a single optional nested message. When it is absent, a reading target
            // keeps its existing Tutorial.
            TutorialMetaData tmp = obj.Tutorial;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                var token = ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        {
            // PotionColorData uses the same unpacked int form under field 10. Since 10<<3 = 80,
            // each entry begins with tag byte 80.
            List<int> tmp = obj.PotionColorData;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                    ProtoWriter.WriteInt32(tmp1, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Root reader for a level. It dispatches nested goal, cell and group messages to their own
    /// Read overloads, which recursively reach TiledObject, MapFieldEntry and Tutorial data.
    /// </summary>
    static LevelMetaData Read(LevelMetaData single, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    string tmp1 = source.ReadString();
                    if (tmp1 != null) 
                    { 
                        single.Name = tmp1; 
                    }
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    single.Width = source.ReadInt32();
                    continue;
                case 3:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    single.Height = source.ReadInt32();
                    continue;
                case 4:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    single.MoveCount = source.ReadInt32();
                    continue;
                case 5:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    List<GoalMetaData> tmp5 = single.GoalList;

                    if (tmp5 == null) 
                    { 
                        tmp5 = new List<GoalMetaData>(); 
                    }
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				// Consecutive field-5 entries are all read here. A goal list broken up by
        				// other fields comes back as several passes through this case, each adding
        				// more elements.
        				do {
        					var tokenId5 = ProtoReader.StartSubItem(source);
        					GoalMetaData tmp5d = Read((GoalMetaData)null, source);
        					ProtoReader.EndSubItem(tokenId5, source);
					        tmp5.Add(tmp5d);
				        } while (source.TryReadFieldHeader(num));
			        }
                    continue;
                case 6:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    List<CellMetaData> tmp6 = single.CellList;

                    if (tmp6 == null) 
                    { 
                        tmp6 = new List<CellMetaData>(); 
                    }
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
        					var tokenId6 = ProtoReader.StartSubItem(source);
        					// Each cell entry is read into a new CellMetaData through the Cell
        					// overload, which in turn reads its nested TiledObject.
        					CellMetaData tmp6d = Read((CellMetaData)null, source);
        					ProtoReader.EndSubItem(tokenId6, source);
					        tmp6.Add(tmp6d);
				        } while (source.TryReadFieldHeader(num));
			        }
                    continue;
                case 7:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    List<GroupMetaData> tmp7 = single.GroupList;

                    if (tmp7 == null) 
                    { 
                        tmp7 = new List<GroupMetaData>(); 
                    }
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
        					var tokenId7 = ProtoReader.StartSubItem(source);
        					// Group entries recurse into the Group overload, which reads that
        					// group's own Items and Conditions before returning here.
        					GroupMetaData tmp7d = Read((GroupMetaData)null, source);
        					ProtoReader.EndSubItem(tokenId7, source);
					        tmp7.Add(tmp7d);
				        } while (source.TryReadFieldHeader(num));
			        }
                    continue;
                case 8:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    List<int> tmp8 = single.Stars;

                    if (tmp8 == null) 
                    { 
                        tmp8 = new List<int>(); 
                    }
                    // Same packed-or-unpacked check as for DropPosList. It lets Stars be read
                    // whichever way another protobuf writer encoded it.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    { /* packed */
                        
                        var tokenId8 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
					        tmp8.Add(source.ReadInt32());
						}
                        ProtoReader.EndSubItem(tokenId8, source);
                    }
                    else
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
					        tmp8.Add(source.ReadInt32());
				        } while (source.TryReadFieldHeader(num));
                    }
                    continue;
                case 9:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    // Passing the current Tutorial into Read merges new fields into it, so a level
                    // already holding a tutorial keeps any fields the input omits.
                    TutorialMetaData tmp9 = single.Tutorial;
                    var tokenId9 = ProtoReader.StartSubItem(source);
                    tmp9 = Read(tmp9, source);
                    ProtoReader.EndSubItem(tokenId9, source);
                    if (tmp9 != null) { single.Tutorial = tmp9; }
                    continue;
                case 10:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    List<int> tmp10 = single.PotionColorData;

                    if (tmp10 == null) 
                    { 
                        tmp10 = new List<int>(); 
                    }
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    { /* packed */
                        
                        var tokenId10 = ProtoReader.StartSubItem(source);
                        // Packed PotionColorData is read until the length-delimited block is used
                        // up. Each varint inside becomes one list entry.
                        while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
					        tmp10.Add(source.ReadInt32());
						}
                        ProtoReader.EndSubItem(tokenId10, source);
                    }
                    else
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
					        tmp10.Add(source.ReadInt32());
				        } while (source.TryReadFieldHeader(num));
                    }
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new LevelMetaData(), source);
                    }
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        if (single == null)
        {
            ProtoReader.NoteObject(single = new LevelMetaData(), source);
        }
        return single;

    }
    /// <summary>
    /// Writes key and value as two optional strings; a null one is simply absent. An entry with
    /// both null writes only its unknown fields.
    /// </summary>
    static void Write(MapFieldEntry obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(MapFieldEntry))
        {
            ThrowUnexpectedSubtype(typeof(MapFieldEntry), obj.GetType());
        }
        {
            string  tmp = obj.key;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            string  tmp = obj.value;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Key and value are each assigned only when their field appears, so a target's existing key or
    /// value survives an input that omits it.
    /// </summary>
    static MapFieldEntry Read(MapFieldEntry single, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new MapFieldEntry(), source);
                    }
                    string tmp1 = source.ReadString();
                    if (tmp1 != null) 
                    { 
                        single.key = tmp1; 
                    }
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new MapFieldEntry(), source);
                    }
                    string tmp2 = source.ReadString();
                    if (tmp2 != null) 
                    { 
                        single.value = tmp2; 
                    }
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new MapFieldEntry(), source);
                    }
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        if (single == null)
        {
            ProtoReader.NoteObject(single = new MapFieldEntry(), source);
        }
        return single;

    }
    /// <summary>
    /// Id and Ratio are always written, even when zero. Properties are written as one nested
    /// key/value message per list element.
    /// </summary>
    static void Write(TiledObjectMetaData obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(TiledObjectMetaData))
        {
            ThrowUnexpectedSubtype(typeof(TiledObjectMetaData), obj.GetType());
        }
        {
            int  tmp = obj.Id;
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            int  tmp = obj.Ratio;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            // Properties reuse the MapFieldEntry writer. Each pair is length-prefixed under field
            // 3 in list order.
            List<MapFieldEntry> tmp = obj.Properties;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(tmp1, dest);
                    Write(tmp1, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Used both for a cell's single TiledObject and for each item in a group's Items list. In the
    /// list case it is always called with null, so it creates a new instance.
    /// </summary>
    static TiledObjectMetaData Read(TiledObjectMetaData single, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TiledObjectMetaData(), source);
                    }
                    single.Id = source.ReadInt32();
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TiledObjectMetaData(), source);
                    }
                    single.Ratio = source.ReadInt32();
                    continue;
                case 3:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TiledObjectMetaData(), source);
                    }
                    List<MapFieldEntry> tmp3 = single.Properties;

                    if (tmp3 == null) 
                    { 
                        tmp3 = new List<MapFieldEntry>(); 
                    }
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				// Reads every consecutive field-3 entry into a new MapFieldEntry, in wire
        				// order, before returning to the outer loop.
        				do {
        					var tokenId3 = ProtoReader.StartSubItem(source);
        					MapFieldEntry tmp3d = Read((MapFieldEntry)null, source);
        					ProtoReader.EndSubItem(tokenId3, source);
					        tmp3.Add(tmp3d);
				        } while (source.TryReadFieldHeader(num));
			        }
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TiledObjectMetaData(), source);
                    }
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        if (single == null)
        {
            ProtoReader.NoteObject(single = new TiledObjectMetaData(), source);
        }
        return single;

    }
    /// <summary>
    /// Level is always written. Highlights is written as unpacked varints under field 2. Text is
    /// skipped only when null.
    /// </summary>
    static void Write(TutorialMetaData obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(TutorialMetaData))
        {
            ThrowUnexpectedSubtype(typeof(TutorialMetaData), obj.GetType());
        }
        {
            int  tmp = obj.Level;
            ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp, dest);
        }
        {
            // Each highlight becomes tag 16 followed by its varint. The list [7, 9] produces 16,
            // 7, 16, 9.
            List<int> tmp = obj.Highlights;
            if (tmp != null)
            {
                foreach (var tmp1 in tmp)
                {
                    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    ProtoWriter.WriteInt32(tmp1, dest);
                }
            }
        }
        {
            string  tmp = obj.Text;
            if (tmp != null)
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(tmp, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads tutorial fields. It merges into the instance passed from the level reader when one
    /// already exists.
    /// </summary>
    static TutorialMetaData Read(TutorialMetaData single, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TutorialMetaData(), source);
                    }
                    single.Level = source.ReadInt32();
                    continue;
                case 2:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TutorialMetaData(), source);
                    }
                    List<int> tmp2 = single.Highlights;

                    if (tmp2 == null) 
                    { 
                        tmp2 = new List<int>(); 
                    }
                    // Packed highlights arrive with tag 18, (2<<3)|2, followed by a byte length.
                    // The values inside the block are read until HasSubValue reports the end.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    { /* packed */
                        
                        var tokenId2 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
					        tmp2.Add(source.ReadInt32());
						}
                        ProtoReader.EndSubItem(tokenId2, source);
                    }
                    else
                    {
				        /* append zero or more new values */
        				num = source.FieldNumber;
        				do {
					        tmp2.Add(source.ReadInt32());
				        } while (source.TryReadFieldHeader(num));
                    }
                    continue;
                case 3:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TutorialMetaData(), source);
                    }
                    string tmp3 = source.ReadString();
                    if (tmp3 != null) 
                    { 
                        // Text is replaced only when field 3 is present, so an omitted Text keeps
                        // the target's value.
                        single.Text = tmp3; 
                    }
                    continue;
                default:
                    if (single == null)
                    {
                        ProtoReader.NoteObject(single = new TutorialMetaData(), source);
                    }
                    source.AppendExtensionData(single);
                    continue;
            }
        }
        if (single == null)
        {
            ProtoReader.NoteObject(single = new TutorialMetaData(), source);
        }
        return single;

    }
    /// <summary>
    /// Key is the index that GetKeyImpl produced, and each case casts value to the type at that
    /// index. An unknown key falls to default and writes nothing, without an error.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        switch (key)
        {
            case 0: Write((CellMetaData)value, dest); break;
            case 1: Write((GoalMetaData)value, dest); break;
            case 2: Write((GroupMetaData)value, dest); break;
            case 3: Write((LevelMetaData)value, dest); break;
            case 4: Write((MapFieldEntry)value, dest); break;
            case 5: Write((TiledObjectMetaData)value, dest); break;
            case 6: Write((TutorialMetaData)value, dest); break;
            default:
                   break;
        }
    }
    /// <summary>
    /// Returns the instance that Read filled or created, which is the passed-in value whenever that
    /// was non-null. Any key outside 0 to 6 returns null.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoReader source)
    {
        switch (key)
        {
            case 0: return Read((CellMetaData)value, source);
            case 1: return Read((GoalMetaData)value, source);
            case 2: return Read((GroupMetaData)value, source);
            case 3: return Read((LevelMetaData)value, source);
            case 4: return Read((MapFieldEntry)value, source);
            case 5: return Read((TiledObjectMetaData)value, source);
            case 6: return Read((TutorialMetaData)value, source);
            default:
                   return null;
        }
    }
}
