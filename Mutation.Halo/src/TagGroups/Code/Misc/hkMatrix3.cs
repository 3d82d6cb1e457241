/*
 * Three RealQuaternion columns, with no block attribute, unlike the neighbouring block types.
 */
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Code.Misc
{ 
	public class hkMatrix3
	{
		public RealQuaternion column0;
		public RealQuaternion column1;
		public RealQuaternion column2;
	};
};
