/*
 * Marks a class as a tag structure, optionally with a group-tag signature. It also builds the
 * matching CodeDom attribute declaration for generated source.
 */
using System;
using System.CodeDom;

namespace Mutation.Halo.TagGroups.Attributes
{
    public class TagStructAttribute : Attribute
    {
        public FieldTypes.GroupTag Signature { get; private set; }

        public TagStructAttribute(string signature = null)
        {
            // Signature stays null when no signature is given.
            if (signature != null)
                Signature = new FieldTypes.GroupTag(signature);
        }

        /// <summary>
        /// Without a signature the declaration has no arguments. With one, such as "abcd", it emits
        /// the named argument text signature: "abcd" as a raw code snippet.
        /// </summary>
        public static CodeAttributeDeclaration CreateAttributeDeclaration(string signature = null)
        {
            if (signature != null)
            {
                return new CodeAttributeDeclaration(typeof(TagStructAttribute).Name,
                    new CodeAttributeArgument(new CodeSnippetExpression(String.Format("signature: \"{0}\"", signature))));
            }
            else
                return new CodeAttributeDeclaration(typeof(TagStructAttribute).Name);
        }
    }
}
