/*
 * Stored layouts for block, data and reference fields. Each holds a count or size, an address and
 * a definition address, while a reference instead holds a group tag, a name address and length,
 * and a datum.
 */
namespace Mutation.Halo.TagGroups.Serialization;

public struct hek_tag_block
{
	public int count;
	public int address;
	public int definition_address;
};

public struct hek_tag_data
{
	public int size;
	public int address;
	public int definition_address;
};

public struct hek_tag_reference
{
	public FieldTypes.GroupTag group_tag;
	public int file_name_address;
	public int file_name_length;
	public FieldTypes.datum_index datum;
};
