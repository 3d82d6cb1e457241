/*
 * A 64-byte tag file header that holds a group tag, a version and the "BLM!" signature.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using System.Security.Cryptography;

namespace Mutation.Halo.TagGroups;

public struct tag_file_header
{
	public const int kSizeOf = 64;

	public const string kSignature = "BLM!";


	public GroupTag group_tag;
	public short version;
	public GroupTag blam_magic; // "BLM!"
};
