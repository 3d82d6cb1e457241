using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.FieldTypes.Halo4R;

namespace Mutation.Halo.TagGroups.Tags
{
}
