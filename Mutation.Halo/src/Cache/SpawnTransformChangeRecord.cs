/*
 * Records a move or rotation of one or more scenario spawns as a single undoable step. Each
 * SpawnTransformChangeInfo holds one spawn with its before and after position and rotation. The
 * record writes the old pair on Undo and the new pair on Redo, straight into the spawn objects it
 * holds. CreateRevertChange builds a mirror record so TagChangeHistory can later replay an undo
 * backwards when discarding edits.
 */
using SharpDX;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.Cache
{
    /// <summary>
    /// Before-and-after transform for one spawn; Undo and Redo write into the SpawnInstance object
    /// stored here rather than into a copy kept by the record.
    /// </summary>
    public class SpawnTransformChangeInfo
    {
        public ScenarioSpawn SpawnInstance { get; set; }
        public Vector3 OldPosition { get; set; }
        public Vector3 NewPosition { get; set; }
        public Vector3 OldRotation { get; set; }
        public Vector3 NewRotation { get; set; }

        public SpawnTransformChangeInfo(ScenarioSpawn spawnInstance, Vector3 oldPos, Vector3 newPos, Vector3 oldRot, Vector3 newRot)
        {
            SpawnInstance = spawnInstance;
            OldPosition = oldPos;
            NewPosition = newPos;
            OldRotation = oldRot;
            NewRotation = newRot;
        }
    }

    public class SpawnTransformChangeRecord : TagChangeRecord
    {
        public SpawnTransformChangeInfo[] TransformedSpawns { get; protected set; }

        public SpawnTransformChangeRecord(TagChangeSource source, params SpawnTransformChangeInfo[] spawns) : base(source, TagChangeType.ObjectTransform)
        {
            TransformedSpawns = spawns;
        }

        public override void Undo(TagChangeHistory recordOwner)
        {
            for (int i = 0; i < TransformedSpawns.Length; i++)
            {
                TransformedSpawns[i].SpawnInstance.Position = TransformedSpawns[i].OldPosition;
                TransformedSpawns[i].SpawnInstance.Rotation = TransformedSpawns[i].OldRotation;
            }
        }

        public override void Redo(TagChangeHistory recordOwner)
        {
            for (int i = 0; i < TransformedSpawns.Length; i++)
            {
                TransformedSpawns[i].SpawnInstance.Position = TransformedSpawns[i].NewPosition;
                TransformedSpawns[i].SpawnInstance.Rotation = TransformedSpawns[i].NewRotation;
            }
        }

        /// <summary>
        /// Swaps old and new values for every spawn, so the returned record's Undo does what this
        /// record's Redo does. For example, old (0,0,0) and new (5,0,0) become old (5,0,0) and new
        /// (0,0,0), and undoing the mirror moves the spawn back to (5,0,0).
        /// </summary>
        public override TagChangeRecord CreateRevertChange(TagChangeHistory recordOwner)
        {
            var invertSpawns = new SpawnTransformChangeInfo[TransformedSpawns.Length];
            for (int i = 0; i < TransformedSpawns.Length; i++)
            {
                invertSpawns[i] = new SpawnTransformChangeInfo(
                    TransformedSpawns[i].SpawnInstance, TransformedSpawns[i].NewPosition,
                    TransformedSpawns[i].OldPosition, TransformedSpawns[i].NewRotation, TransformedSpawns[i].OldRotation);
            }

            return new SpawnTransformChangeRecord(Source, invertSpawns);
        }
    }
}
