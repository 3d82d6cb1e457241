/*
 * Describes one zone set entry as a zone index plus an area index inside that zone. It also
 * supplies the block the area index points into, and the BlockIndex attribute on area names that
 * method. AreaBlockIndexGetBlock returns the areas of the scenario zone the entry selects, so zone
 * has to be valid before area can resolve. It returns null when the owning tag is not a scenario
 * or when the zone is unset or out of range. An out-of-range zone is also logged and reset to -1
 * on the entry itself.
 */
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using System;
using System.Linq;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(8, 8, 8, 1, 4, 32)]
	public class zone_set_block
	{
		public enum e_area_type : Int16
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "deault", "", "", "")]
			deault = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "search", "", "", "")]
			search = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "goal", "", "", "")]
			goal = 2
		}

		[EditorMarkUp(EditorMarkUpFlags.None, "area type", "", "", "")]
		public zone_set_block.e_area_type area_type;

		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2];

		[EditorMarkUp(EditorMarkUpFlags.BlockName, "zone", "", "", "")]
		[BlockIndex("zone_block", null, null)]
		public short zone = -1;

		[EditorMarkUp(EditorMarkUpFlags.BlockName, "area", "", "", "")]
		[BlockIndex("", "Mutation.Halo.TagGroups.Tags.zone_set_block::AreaBlockIndexGetBlock", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::IsValidSourceBlockNotImplemented")]
		public short area = -1;

		public static object AreaBlockIndexGetBlock(int tagCacheId, FieldTypes.datum_index tagDatum, TagCacheFieldEntry fieldEntry, object blockContainingField)
		{
			if (TagCacheCollection.GetTagCacheFromId(tagCacheId)[tagDatum].GroupTag != "scnr")
			{
				return null;
			}
			scenario_block scnrParentBlock = TagCacheCollection.GetTagCacheFromId(tagCacheId).GetTagInstance<scenario_block>(tagDatum, Serialization.SerializationFlags.None);
			// The containing block is read through dynamic, so zone is looked up at run time on
			// whatever object is passed in.
			dynamic zoneSetBlock = blockContainingField;
			if (zoneSetBlock.zone == -1)
			{
				return null;
			}
			// The zone must index an existing scenario zone; for example, 0 to 3 when the scenario
			// has four zones.
			if (!(zoneSetBlock.zone < scnrParentBlock.zones.Count))
			{
				Debugging.DebugLog.WriteLine(Debugging.DebugLogLevel.Fatal, string.Format("Block index field '{0}' in block '{1}' in tag '{2}' has invalid block index, resetting...", fieldEntry.FieldInfo.Name, blockContainingField.GetType().Name, scnrParentBlock.GetFullTagPath()), Array.Empty<object>());
				zoneSetBlock.zone = -1;
				return null;
			}
			return scnrParentBlock.zones[zoneSetBlock.zone].areas;
		}
	}
}
