using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Mutation.Halo.Cache
{
	/// <summary>
	/// Represents a change made to a tag block
	/// </summary>
	public class TagBlockChangeRecord : TagChangeRecord
	{
		/// <summary>
		/// The tag block that the change affected
		/// </summary>
		public dynamic TagBlock { get; protected set; }

		/// <summary>
		/// The blocks that were modified
		/// </summary>
		public object[] BlocksModified { get; protected set; }

		/// <summary>
		/// The index of the block that was modified
		/// </summary>
		public int BlockIndex { get; set; } = -1;

		/// <summary>
		/// Init a new change record (Tag block)
		/// </summary>
		/// <param name="source">Source of the change</param>
		/// <param name="type">The change type</param>
		/// <param name="tagBlock">The tag block that the change affected</param>
		/// <param name="blocksModified">The blocks that were modified</param>
		public TagBlockChangeRecord(TagChangeSource source, TagChangeType type, object tagBlock, params object[] blocksModified)
			: base(source, type)
		{
			TagBlock = tagBlock;
			BlocksModified = blocksModified;
		}

		/// <summary>
		/// The form the tag editor uses, naming the record type first
		/// </summary>
		public TagBlockChangeRecord(Type recordType, TagChangeSource source, TagChangeType type, object tagBlock, params object[] blocksModified)
			: this(source, type, tagBlock, blocksModified)
		{
		}

		/// <summary>
		/// Undo the change
		/// </summary>
		/// <param name="recordOwner"></param>
		public override void Undo(TagChangeHistory recordOwner)
		{
			switch (Type)
			{
				case TagChangeType.TagBlock_BlockAdded:
					Debug.Assert(BlocksModified.Length == 1);

					TagBlock.RemoveAt(TagBlock.Count - 1);
					break;
				case TagChangeType.TagBlock_AddedRange:
					for (var i = 0; i < BlocksModified.Length; i++)
						TagBlock.RemoveAt(TagBlock.Count - 1);
					break;
				case TagChangeType.TagBlock_AddedRangeRevert:
					foreach (dynamic block in BlocksModified) TagBlock.Add(block);
					break;
				case TagChangeType.TagBlock_BlockInserted:
					Debug.Assert(BlocksModified.Length == 1);
					Debug.Assert(BlockIndex != -1);

					TagBlock.RemoveAt(BlockIndex);
					break;
				case TagChangeType.TagBlock_BlockRemoved:
					Debug.Assert(BlocksModified.Length == 1);
					Debug.Assert(BlockIndex != -1);

					if (BlockIndex == TagBlock.Count)
					{
						TagBlock.Add((dynamic)BlocksModified[0]);
					}
					else
					{
						TagBlock.Insert(BlockIndex, (dynamic)BlocksModified[0]);
					}

					break;
				case TagChangeType.TagBlock_BlockCleared:
					foreach (dynamic block in BlocksModified) TagBlock.Add(block);
					break;
				case TagChangeType.TagBlock_BlockClearedRevert:
					TagBlock.Clear();
					break;
				default:
					throw new Exception($"Tag change type '{Type}' is not valid for {nameof(TagBlockChangeRecord)}");
			}
		}

		/// <summary>
		/// Redo the change
		/// </summary>
		/// <param name="recordOwner"></param>
		public override void Redo(TagChangeHistory recordOwner)
		{
			switch (Type)
			{
				case TagChangeType.TagBlock_BlockAdded:
					Debug.Assert(BlocksModified.Length == 1);
					TagBlock.Add((dynamic)BlocksModified[0]);
					break;
				case TagChangeType.TagBlock_AddedRange:
					foreach (dynamic block in BlocksModified) TagBlock.Add(block);
					break;
				case TagChangeType.TagBlock_AddedRangeRevert:
					for (var i = 0; i < BlocksModified.Length; i++)
						TagBlock.RemoveAt(TagBlock.Count - 1);
					break;
				case TagChangeType.TagBlock_BlockInserted:
					Debug.Assert(BlocksModified.Length == 1);
					Debug.Assert(BlockIndex != -1);
					TagBlock.Insert(BlockIndex, (dynamic)BlocksModified[0]);
					break;
				case TagChangeType.TagBlock_BlockRemoved:
					Debug.Assert(BlocksModified.Length == 1);
					Debug.Assert(BlockIndex != -1);
					TagBlock.RemoveAt(BlockIndex);
					break;
				case TagChangeType.TagBlock_BlockCleared:
					TagBlock.Clear();
					break;
				case TagChangeType.TagBlock_BlockClearedRevert:
					foreach (dynamic block in BlocksModified) TagBlock.Add(block);
					break;
				default:
					throw new Exception($"Tag change type '{Type}' is not valid for {nameof(TagBlockChangeRecord)}");
			}
		}

		/// <summary>
		/// Create the revert change for this change
		/// </summary>
		/// <param name="recordOwner"></param>
		/// <returns></returns>
		public override TagChangeRecord CreateRevertChange(TagChangeHistory recordOwner)
		{
			TagChangeType type = TagChangeType.None;

			switch (Type)
			{
				case TagChangeType.TagBlock_BlockAdded:
					type = TagChangeType.TagBlock_BlockRemoved;
					break;
				case TagChangeType.TagBlock_AddedRange:
					type = TagChangeType.TagBlock_AddedRangeRevert;
					break;
				case TagChangeType.TagBlock_BlockCleared:
					type = TagChangeType.TagBlock_BlockClearedRevert;
					break;
				case TagChangeType.TagBlock_BlockInserted:
					type = TagChangeType.TagBlock_BlockRemoved;
					break;
				case TagChangeType.TagBlock_BlockRemoved:
					type = TagChangeType.TagBlock_BlockInserted;
					break;
				default:
					throw new Exception($"Change type '{Type}' not supported for tag block revert change");
			}

			TagBlockChangeRecord change = new TagBlockChangeRecord(Source, type, TagBlock, BlocksModified);
			change.ChangeInfo = ChangeInfo;
			// An added block was appended, so its removal happens at the end of the block.
			change.BlockIndex = Type == TagChangeType.TagBlock_BlockAdded ? TagBlock.Count : BlockIndex;

			return change;
		}
	}
}
