/*
 * Handles one queued tag block change on the rendering side; DrawFrame calls it on the logic
 * update layer. Added or inserted pathfinding starts and vehicle locations get their graphics set
 * up, and a failure is only logged. Other added block types are ignored. For a removed block,
 * args[0] is the removed element, and its graphics are released if it implements IRenderable.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using SharpDX;
using SharpDX.Mathematics.Interop;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_block : TagInstance, IRenderable, IPickableObject
    {
        private void ProcessTagBlockNotification(RenderManager manager, NotificationTagBlock tagBlockType, 
            object tagBlock, TagBlockNotification notification, object[] args)
        {
            switch (notification)
            {
                case TagBlockNotification.BlockAdded:
                case TagBlockNotification.BlockInserted:
                    switch(tagBlockType)
                    {
                        case NotificationTagBlock.PathfindingStarts:
                        case NotificationTagBlock.VehicleLocations:

                            // args[0] is the new element and is resolved dynamically, so it must
                            // provide InitializeGraphics returning a bool.
                            dynamic added = args[0];
                            if (added.InitializeGraphics(manager) == false)
                            {
                                DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to initialize graphics for added {tagBlockType} element");
                            }
                            break;
					}
					break;

                case TagBlockNotification.BlockRemoved:

                    dynamic removed = args[0];
                    if (removed is IRenderable)
                        removed.CleanupGraphics(manager);
                    break;

            }
        }  
	}
}
