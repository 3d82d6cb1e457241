/*
 * Keeps the edit history of one tag as an undo stack, a redo stack, and a log of every step
 * applied since the last save. AddChange, Undo and Redo all append to that log, so
 * DiscardUnsavedChanges can unwind it newest-first, while FlushUnsavedChanges marks the current
 * state as saved.
 */
using System.Collections.Generic;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache
{
    public class TagChangeHistory
    {
        public TagInstance TagInstance { get; set; }
        public bool UnsavedChanges { get; protected set; } = false;

        public Stack<TagChangeRecord> UndoChanges { get; set; } = new Stack<TagChangeRecord>();
        public Stack<TagChangeRecord> RedoChanges { get; set; } = new Stack<TagChangeRecord>();

        /// <summary>
        /// Steps applied since the last flush, newest on top; calling Undo on any entry reverses
        /// exactly one step that really happened.
        /// </summary>
        private Stack<TagChangeRecord> revertChangeLog = new Stack<TagChangeRecord>();

        public TagChangeHistory() { }

        public void AddChange(TagChangeRecord change)
        {
            UndoChanges.Push(change);
            revertChangeLog.Push(change);
            UnsavedChanges = true;
            RedoChanges.Clear();
        }

        /// <summary>
        /// count must not exceed UndoChanges.Count, as Stack.Pop throws on an empty stack; the
        /// pushed revert record lets a later discard redo what was undone here.
        /// </summary>
        public void Undo(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                TagChangeRecord undoChangeToApply = UndoChanges.Pop();
                undoChangeToApply.Undo(this);
                RedoChanges.Push(undoChangeToApply);
                revertChangeLog.Push(undoChangeToApply.CreateRevertChange(this));
            }

            if (count > 0) UnsavedChanges = true;
        }

        public void Redo(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                TagChangeRecord redoChangeToApply = RedoChanges.Pop();
                redoChangeToApply.Redo(this);
                UndoChanges.Push(redoChangeToApply);
                revertChangeLog.Push(redoChangeToApply);
            }

            if (count > 0) UnsavedChanges = true;
        }

        /// <summary>
        /// For example, adding A and then undoing it leaves A and A's mirror in the log. Popping
        /// the mirror redoes A, then popping A undoes it, ending at the state before A.
        /// </summary>
        public void DiscardUnsavedChanges()
        {
            while (revertChangeLog.Count > 0)
            {
                TagChangeRecord revertChangeToApply = revertChangeLog.Pop();
                revertChangeToApply.Undo(this);
            }

            UndoChanges.Clear();
            RedoChanges.Clear();
            UnsavedChanges = false;
        }

        public void FlushUnsavedChanges()
        {
            revertChangeLog.Clear();
            UnsavedChanges = false;
        }
    }
}
