/*
 * Decodes one animation of a model animation graph from its raw resource bytes into per-node
 * rotation and translation frames, stored on the graph's pool block. ParseAnimation fetches the
 * parent block's raw data and cuts out this animation's slice. It then reads three per-node flag
 * bitfields placed after the static, animated and static-flag sections, and allocates per-node
 * arrays. ParseAnimationBlock reads the codec header at the start of the animated section,
 * choosing its layout through IsCodecStatic, and fills a frame array for each flagged node.
 * FlagsFromData turns the packed bits into one bool per node.
 */
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Debugging;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using System;
using System.IO;

namespace Mutation.Halo.TagGroups.Code.Rendering.model_animation_graph
{
    /// <summary>
    /// Holds only static methods; results are written into the animation_pool_block taken from the
    /// graph rather than returned.
    /// </summary>
    public class AnimationParser
    {
        public static void ParseAnimation(model_animation_graph_block graph, int animationIndex)
        {
            animation_pool_block poolBlock = graph.resources.animations[animationIndex];
            int node_count = poolBlock.node_count;

            // The raw bytes are fetched for the whole parent graph block; the next step cuts this
            // animation's part out of it.
            byte[] data = ResourceMapCache.GetRawData(EngineVersion.Halo2Xbox, graph.animation_blocks[poolBlock.parent_graph_block_index].file_offset,
                graph.animation_blocks[poolBlock.parent_graph_block_index].file_size,
                graph.animation_blocks[poolBlock.parent_graph_block_index].raw_data.Data);

            byte[] animationData = null;
            // When the parent block's size differs from this animation's total data size,
            // GetTotalSize bytes are copied starting at parent_graph_block_offset. When the sizes
            // match, the whole buffer is used as is and the offset is not applied.
            if (graph.animation_blocks[poolBlock.parent_graph_block_index].file_size != poolBlock.data_sizes.GetTotalSize())
            {
                animationData = new byte[poolBlock.data_sizes.GetTotalSize()];
                Array.Copy(data, poolBlock.parent_graph_block_offset, animationData, 0, animationData.Length);
            }
            else animationData = data;
            
            using (MemoryStream stream = new MemoryStream(animationData))
            using (TagDataReader reader = new TagDataReader(stream))
            {                
                // With no nodes there is nothing to read. An animation with no animated data also
                // returns here, leaving animatedAnimationData untouched.
                if (node_count == 0) return;
                if (poolBlock.data_sizes.animated_data_size > 0)
                {
                    // The flag bitfields follow the static, animated and static-flag sections, in
                    // the order rotation, translation, scale.
                    reader.BaseStream.Position = poolBlock.data_sizes.static_data_size + poolBlock.data_sizes.animated_data_size + poolBlock.data_sizes.static_flag_data_size;

                    // Each bitfield is rounded up to whole 32-bit words: for 40 nodes, (40 + 31) /
                    // 32 = 2 words, so 8 bytes are read.
                    poolBlock.animatedAnimationData.rotationFlags = FlagsFromData(reader.ReadBytes(((node_count + 31) / 32) * 4), node_count);
                    poolBlock.animatedAnimationData.translationFlags = FlagsFromData(reader.ReadBytes(((node_count + 31) / 32) * 4), node_count);
                    poolBlock.animatedAnimationData.scaleFlags = FlagsFromData(reader.ReadBytes(((node_count + 31) / 32) * 4), node_count);

                    // There is one slot per node, and slots of nodes whose flag is clear stay
                    // null. ParseAnimationBlock fills only the rotation and translation arrays.
                    poolBlock.animatedAnimationData.rotations = new PerFrameData[node_count][];
                    poolBlock.animatedAnimationData.translations = new PerFrameData[node_count][];
                    poolBlock.animatedAnimationData.scales = new PerFrameData[node_count][];

                    // The animated section starts right after the static data. Its first byte
                    // holds the codec, which decides which header layout is read there.
                    ParseAnimationBlock(reader, poolBlock.data_sizes.static_data_size, (animation_codec)animationData[poolBlock.data_sizes.static_data_size], poolBlock, poolBlock.animatedAnimationData);
                }
            }
        }

        /// <summary>
        /// Reads the codec header at baseOffset, then reads rotation frames and then translation
        /// frames for each node whose flag is set. This order matters because translation entries
        /// of the keyframe table are located by counting the rotation entries consumed first.
        /// </summary>
        private static void ParseAnimationBlock(TagDataReader reader, int baseOffset, animation_codec codec, animation_pool_block poolBlock, AnimationData animationData)
        {
            // This is dynamic because the two header types are different classes, so the field
            // names used below are resolved at run time.
            dynamic codecHeader = null;

            TagDataDeserializer deserializer = new TagDataDeserializer(EngineVersion.Halo2Xbox);
            reader.BaseStream.Position = baseOffset;
            
            if (IsCodecStatic(codec)) codecHeader = deserializer.DeserializeBlock<static_codec_header>(reader, SerializationFlags.FileType_TagFile);
            else codecHeader = deserializer.DeserializeBlock<animated_codec_header>(reader, SerializationFlags.FileType_TagFile);

            // The switches below use compression_type from the header, not the codec argument.
            animationData.codec = (animation_codec)codecHeader.compression_type;
            animationData.playbackRate = codecHeader.playback_rate;

            // Counts keyframe-table entries consumed by rotations; only the keyframe codecs
            // advance it.
            int keyframeIndex = 0;

            int keyframeCount;
            int keyframeOffset;

            //Rotation
            for (int i = 0; i < animationData.rotationFlags.Length; i++)
            {
                if (!animationData.rotationFlags[i]) continue;
                switch ((animation_codec)codecHeader.compression_type)
                {
                    case animation_codec._8byte_quantized_rotation_only_codec:

                        // In this fixed-rate layout every frame is stored, four 16-bit components
                        // per rotation, so 8 bytes per frame. Data is read straight on from the
                        // current stream position, with no seek.
                        int frameSize = codecHeader.rotation_frame_size;
                        System.Diagnostics.Debug.Assert(frameSize == poolBlock.frame_count * 8);

                        animationData.rotations[i] = new PerFrameData[poolBlock.frame_count];
                        for (int j = 0; j < poolBlock.frame_count; j++)
                        {
                            // Each signed 16-bit component is divided by 0x7fff to scale it to
                            // about -1..1, e.g. 16384 gives about 0.5.
                            Vector4 rot = new Vector4((float)reader.ReadInt16() / 0x7fff, (float)reader.ReadInt16() / 0x7fff, (float)reader.ReadInt16() / 0x7fff, (float)reader.ReadInt16() / 0x7fff);
                            animationData.rotations[i][j] = new PerFrameData() { frameNumber = j, transformation = rot };
                        }
                        break;
                    case animation_codec.byte_keyframe_lightly_quantized:
                    case animation_codec.reverse_byte_keyframe_lightly_quantized:

                        // Selects the entry of the 32-bit table that follows the animated header,
                        // one entry per flagged node in order of node index.
                        reader.BaseStream.Position = baseOffset + animated_codec_header.kSizeOf + (keyframeIndex++ * 4);
                        int frameInfo = reader.ReadInt32();

                        // The upper 20 bits give the keyframe offset and the lower 12 bits the
                        // count, so a node holds at most 4095 keyframes. For example, 0x00003005
                        // gives offset 3 and count 5.
                        keyframeOffset = frameInfo >> 12;
                        keyframeCount = frameInfo & 0xfff;

                        animationData.rotations[i] = new PerFrameData[keyframeCount];
                        // Frame numbers are one byte each, so keyframeOffset is used directly as a
                        // byte offset into the key frame data.
                        reader.BaseStream.Position = baseOffset + codecHeader.rotation_key_frame_data_offset + keyframeOffset;
                        for (int j = 0; j < keyframeCount; j++)
                        {
                            animationData.rotations[i][j] = new PerFrameData();
                            animationData.rotations[i][j].frameNumber = reader.ReadByte();
                        }

                        // Rotation values are 8 bytes each, so the same keyframe offset is scaled
                        // by 8 here.
                        reader.BaseStream.Position = baseOffset + codecHeader.rotation_data_offset + (keyframeOffset * 8);
                        for (int j = 0; j < keyframeCount; j++)
                        {
                            animationData.rotations[i][j].transformation = new Vector4((float)reader.ReadInt16() / 0x7fff, (float)reader.ReadInt16() / 0x7fff, (float)reader.ReadInt16() / 0x7fff, (float)reader.ReadInt16() / 0x7fff);
                        }
                        break;
                    // Unsupported codecs log once per flagged node and leave that node's slot
                    // null.
                    default:
                        DebugLog.WriteLine(DebugLogLevel.Msg, string.Format("Animation codec {0} not supported for rotations", (animation_codec)codecHeader.compression_type));
                        break;
                }
            }

            // Translation entries of the table come after all rotation entries, so their index is
            // keyframeIndex plus this running count.
            int frameCountIndexOffset = 0;

            //Translation
            for (int i = 0; i < animationData.translationFlags.Length; i++)
            {
                if (!animationData.translationFlags[i]) continue;
                switch ((animation_codec)codecHeader.compression_type)
                {
                    case animation_codec._8byte_quantized_rotation_only_codec:

                        // Translations are three 32-bit floats, 12 bytes per frame, read on from
                        // where the rotations ended without seeking.
                        int frameSize = codecHeader.translation_frame_size;
                        System.Diagnostics.Debug.Assert(frameSize == poolBlock.frame_count * 12);

                        animationData.translations[i] = new PerFrameData[poolBlock.frame_count];
                        for (int j = 0; j < poolBlock.frame_count; j++)
                        {
                            Vector4 trans = new Vector4(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), 0);
                            animationData.translations[i][j] = new PerFrameData() { frameNumber = j, transformation = trans };
                        }
                        break;
                    case animation_codec.byte_keyframe_lightly_quantized:
                    case animation_codec.reverse_byte_keyframe_lightly_quantized:

                        // For example, after two rotation entries have been read, the first
                        // translation entry is at kSizeOf + 8.
                        reader.BaseStream.Position = baseOffset + animated_codec_header.kSizeOf + (keyframeIndex * 4) + (frameCountIndexOffset++ * 4);
                        int frameInfo = reader.ReadInt32();

                        keyframeOffset = frameInfo >> 12;
                        keyframeCount = frameInfo & 0xfff;

                        animationData.translations[i] = new PerFrameData[keyframeCount];
                        reader.BaseStream.Position = baseOffset + codecHeader.translation_key_frame_data_offset + keyframeOffset;
                        for (int j = 0; j < keyframeCount; j++)
                        {
                            animationData.translations[i][j] = new PerFrameData();
                            animationData.translations[i][j].frameNumber = reader.ReadByte();
                        }

                        // Translation values are 12 bytes each, so the keyframe offset is scaled
                        // by 12.
                        reader.BaseStream.Position = baseOffset + codecHeader.translation_data_offset + (keyframeOffset * 12);
                        for (int j = 0; j < keyframeCount; j++)
                        {
                            animationData.translations[i][j].transformation = new Vector4(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), 0);
                        }
                        break;
                    default:
                        DebugLog.WriteLine(DebugLogLevel.Msg, string.Format("Animation codec {0} not supported for translations", (animation_codec)codecHeader.compression_type));
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the header layout: true means static_codec_header and false means
        /// animated_codec_header. Any codec not listed throws.
        /// </summary>
        private static bool IsCodecStatic(animation_codec codec)
        {
            switch (codec)
            {
                case animation_codec._uncompressed_static_data_codec:
                    return true;
                case animation_codec._uncompressed_animated_data_codec:
                    return true;
                case animation_codec._8byte_quantized_rotation_only_codec:
                    return true;
                case animation_codec._blend_screen_codec:
                    return true;
                case animation_codec.byte_keyframe_lightly_quantized:
                    return false;
                case animation_codec.word_keyframe_lightly_quantized:
                    return false;
                case animation_codec.reverse_byte_keyframe_lightly_quantized:
                    return false;
                case animation_codec.reverse_word_keyframe_lightly_quantized:
                    return false;
                default:
                    throw new Exception("Animation codec type not supported");
            }
        }

        /// <summary>
        /// Unpacks a bitfield into count bools, with node k taking bit k % 8 of byte k / 8, least
        /// significant bit first. For example, a first byte of 0x05 sets nodes 0 and 2.
        /// </summary>
        private static bool[] FlagsFromData(byte[] data, int count)
        {
            bool[] flags = new bool[count];
            int index = 0;
            while (index < count)
            {
                for (int i = 0; i < 8; i++)
                {
                    if ((data[index / 8] & (1 << i)) != 0) flags[index] = true;
                    index++;
                }
            }
            return flags;
        }
    }
}
