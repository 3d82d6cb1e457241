using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Utilities;
using System;
using System.IO;
using static Mutation.Halo.Utilities.Native.libopus;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// These attributes register the class as the tag group "snd!" named "sound".
    /// </summary>
    [TagGroupDefinition(20, 138, 220, 7, "snd!", "", "sound")]
    [TagBlockDefinition(20, 138, 220, 7, 4, 1)]
    public class sound_block : TagInstance
    {
        /// <summary>
        /// Remastered Sound
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "remastered sound")]
        [TagReference("snd!")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public TagReference remastered_sound = new TagReference();

        [Padding(PaddingType.Padding, 2)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding0 = new byte[2];

        /// <summary>
        /// Sound Playback
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "playback")]
        [TagStruct("snpl")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public sound_playback_parameters_struct_block playback = new sound_playback_parameters_struct_block();

        /// <summary>
        /// Scale
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "scale")]
        [TagStruct("snsc")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public sound_scale_modifiers_struct_block scale = new sound_scale_modifiers_struct_block();

        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public Explanation _explanationField0 = new Explanation("import properties", "");

        [Padding(PaddingType.Padding, 2)]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public byte[] _padding1 = new byte[2];

        /// <summary>
        /// Sound Promotion
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "promotion")]
        [TagStruct("snpr")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public sound_promotion_parameters_struct_block promotion = new sound_promotion_parameters_struct_block();

        /// <summary>
        /// Bit flags stored as a 16-bit value; each member owns one bit, so members combine with
        /// bitwise or.
        /// </summary>
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "fit to adpcm blocksize")]
            fit_to_adpcm_blocksize = 1 << 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "split long sound into permutations")]
            split_long_sound_into_permutations = 1 << 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "always spatialize", default, "always play as 3d sound, even in first person")]
            always_spatialize = 1 << 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "never obstruct", default, "disable occlusion/obstruction for this sound")]
            never_obstruct = 1 << 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "internal don't touch")]
            internal_don_t_touch = 1 << 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "use huge sound transmission")]
            use_huge_sound_transmission = 1 << 5,
            [EditorMarkUp(EditorMarkUpFlags.None, "link count to owner unit")]
            link_count_to_owner_unit = 1 << 6,
            [EditorMarkUp(EditorMarkUpFlags.None, "pitch range is language")]
            pitch_range_is_language = 1 << 7,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't use sound class speaker flag")]
            don_t_use_sound_class_speaker_flag = 1 << 8,
            [EditorMarkUp(EditorMarkUpFlags.None, "don't use lipsync data")]
            don_t_use_lipsync_data = 1 << 9,
            [EditorMarkUp(EditorMarkUpFlags.None, "get min sound distance from sound class")]
            get_min_sound_distance_from_sound_class = 1 << 10,
            [EditorMarkUp(EditorMarkUpFlags.None, "get max sound distance from sound class")]
            get_max_sound_distance_from_sound_class = 1 << 11,
        }

        /// <summary>
        /// Values are not contiguous. PostProcessForCompilation casts the class to a byte and uses
        /// it directly as the index into sound_classes, so weapon_fire selects entry 4 and skipped
        /// values such as 3 are entries no member names.
        /// </summary>
        public enum e_class : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile_impact")]
            projectile_impact = 0x0,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile_detonation")]
            projectile_detonation = 0x1,
            [EditorMarkUp(EditorMarkUpFlags.None, "projectile_flyby")]
            projectile_flyby = 0x2,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_fire")]
            weapon_fire = 0x4,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_ready")]
            weapon_ready = 0x5,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_reload")]
            weapon_reload = 0x6,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_empty")]
            weapon_empty = 0x7,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_charge")]
            weapon_charge = 0x8,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_overheat")]
            weapon_overheat = 0x9,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_idle")]
            weapon_idle = 0xA,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_melee")]
            weapon_melee = 0xB,
            [EditorMarkUp(EditorMarkUpFlags.None, "weapon_animation")]
            weapon_animation = 0xC,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_impacts")]
            object_impacts = 0xD,
            [EditorMarkUp(EditorMarkUpFlags.None, "particle_impacts")]
            particle_impacts = 0xE,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_footsteps")]
            unit_footsteps = 0x12,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_dialog")]
            unit_dialog = 0x13,
            [EditorMarkUp(EditorMarkUpFlags.None, "unit_animation")]
            unit_animation = 0x14,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_collision")]
            vehicle_collision = 0x16,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_engine")]
            vehicle_engine = 0x17,
            [EditorMarkUp(EditorMarkUpFlags.None, "vehicle_animation")]
            vehicle_animation = 0x18,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_door")]
            device_door = 0x1A,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_machinery")]
            device_machinery = 0x1C,
            [EditorMarkUp(EditorMarkUpFlags.None, "device_stationary")]
            device_stationary = 0x1D,
            [EditorMarkUp(EditorMarkUpFlags.None, "music")]
            music = 0x20,
            [EditorMarkUp(EditorMarkUpFlags.None, "ambient_nature")]
            ambient_nature = 0x21,
            [EditorMarkUp(EditorMarkUpFlags.None, "ambient_machinery")]
            ambient_machinery = 0x22,
            [EditorMarkUp(EditorMarkUpFlags.None, "huge_ass")]
            huge_ass = 0x24,
            [EditorMarkUp(EditorMarkUpFlags.None, "object_looping")]
            object_looping = 0x25,
            [EditorMarkUp(EditorMarkUpFlags.None, "cinematic_music")]
            cinematic_music = 0x26,
            [EditorMarkUp(EditorMarkUpFlags.None, "cortana_mission")]
            cortana_mission = 0x2D,
            [EditorMarkUp(EditorMarkUpFlags.None, "cortana_cinematic")]
            cortana_cinematic = 0x2E,
            [EditorMarkUp(EditorMarkUpFlags.None, "mission_dialog")]
            mission_dialog = 0x2F,
            [EditorMarkUp(EditorMarkUpFlags.None, "cinematic_dialog")]
            cinematic_dialog = 0x30,
            [EditorMarkUp(EditorMarkUpFlags.None, "scripted_cinematic_foley")]
            scripted_cinematic_foley = 0x31,
            [EditorMarkUp(EditorMarkUpFlags.None, "game_event")]
            game_event = 0x32,
            [EditorMarkUp(EditorMarkUpFlags.None, "ui")]
            ui = 0x33,
            [EditorMarkUp(EditorMarkUpFlags.None, "test")]
            test = 0x34,
            [EditorMarkUp(EditorMarkUpFlags.None, "multilingual_test")]
            multilingual_test = 0x35,
        }

        /// <summary>
        /// Sound-level compression. PostprocessForImport switches on the per-permutation raw info
        /// enum of the same name instead and only writes this one, setting it to ima_adpcm after an
        /// Opus conversion.
        /// </summary>
        public enum e_compression : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none (big endian)")]
            none__big_endian = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "xbox adpcm")]
            xbox_adpcm = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "ima adpcm")]
            ima_adpcm = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "none (little endian)")]
            none__little_endian = 3,
            [EditorMarkUp(EditorMarkUpFlags.None, "wma")]
            wma = 4,
            [EditorMarkUp(EditorMarkUpFlags.None, "opus")]
            opus = 5,
        }

        /// <summary>
        /// Only mono and stereo map to a channel count in GetChannelCount; codec and quad make it
        /// throw.
        /// </summary>
        public enum e_encoding : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "mono")]
            mono = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "stereo")]
            stereo = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "codec")]
            codec = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "quad")]
            quad = 3,
        }

        public enum e_import_type : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unknown")]
            unknown = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "single-shot")]
            single_shot = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "single-layer")]
            single_layer = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "multi-layer")]
            multi_layer = 3,
        }

        /// <summary>
        /// Numeric order does not follow the rate: 1 is 44kHz and 2 is 32kHz, so GetSampleRate maps
        /// by member, never by arithmetic on the value.
        /// </summary>
        public enum e_sample_rate : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "22kHz")]
            _22khz = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "44kHz")]
            _44khz = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "32kHz")]
            _32khz = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "48kHz")]
            _48khz = 3,
        }

        public enum e_speaker_output_location_override : byte
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "none")]
            none = 0,
            [EditorMarkUp(EditorMarkUpFlags.None, "output front speakers")]
            output_front_speakers = 1,
            [EditorMarkUp(EditorMarkUpFlags.None, "output rear speakers")]
            output_rear_speakers = 2,
            [EditorMarkUp(EditorMarkUpFlags.None, "output center speakers")]
            output_center_speakers = 3,
        }

        /// <summary>
        /// Flags
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags")]
        public b_flags flags;

        /// <summary>
        /// Class
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "class")]
        public e_class @class;

        /// <summary>
        /// Sample Rate
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "sample rate")]
        public e_sample_rate sample_rate;

        /// <summary>
        /// Speaker Output Location Override
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "speaker output location override")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public e_speaker_output_location_override speaker_output_location_override;

        /// <summary>
        /// Import Type
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import type")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public e_import_type import_type;

        /// <summary>
        /// Encoding
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "encoding")]
        public e_encoding encoding;

        /// <summary>
        /// Compression
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "compression")]
        public e_compression compression;

        [Padding(PaddingType.Padding, 4)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding2 = new byte[4];

        /// <summary>
        /// Inner Silence Distance
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "inner_silence_distance", default, "don't play below this distance")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public float inner_silence_distance;

        [Padding(PaddingType.Padding, 4)]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public byte[] _padding3 = new byte[4];

        /// <summary>
        /// Playback Index
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "playback index")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public short playback_index;

        /// <summary>
        /// Pitch Range Index
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch range index")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public short pitch_range_index;

        /// <summary>
        /// Pitch Range Count
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pitch range count")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public byte pitch_range_count;

        /// <summary>
        /// Scale Index
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "scale index")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public byte scale_index;

        /// <summary>
        /// Promotion Index
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "promotion index")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public byte promotion_index;

        /// <summary>
        /// Custom Playback Index
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "custom playback index")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public byte custom_playback_index;

        /// <summary>
        /// Extra Info Index
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "extra info index")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public short extra_info_index;

        /// <summary>
        /// Maximum Play Time
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "maximum play time", "ms")]
        [TagFieldFlags(TagFieldFlags.CacheMapOnly)]
        public int maximum_play_time;

        /// <summary>
        /// Pitch Ranges
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pitch ranges", default, "pitch ranges allow multiple samples to represent the same sound at different pitches")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public tag_block<sound_pitch_range_block> pitch_ranges = new tag_block<sound_pitch_range_block>();

        /// <summary>
        /// Platform Parameters
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "platform parameters")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public tag_block<sound_platform_sound_playback_block> platform_parameters = new tag_block<sound_platform_sound_playback_block>();

        /// <summary>
        /// Extra Info
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "extra info")]
        [TagFieldFlags(TagFieldFlags.NonCacheField)]
        public tag_block<sound_extra_info_block> extra_info = new tag_block<sound_extra_info_block>();

        /// <summary>
        /// Reflections
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "reflections")]
        [TagStruct("srpr")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public sound_reflection_parameters_struct_block reflections = new sound_reflection_parameters_struct_block();

        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public Explanation _explanationField1 = new Explanation("low pass filter parameters", "");

        /// <summary>
        /// Lowpass Cut Off Parameters
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "lowpass cut off parameters")]
        [TagStruct("slpp")]
        [TagFieldFlags(TagFieldFlags.HEKTagOnly)]
        public sound_lowpass_struct_block lowpass_cut_off_parameters = new sound_lowpass_struct_block();


        /// <summary>
        /// Prepares imported sound data. Each permutation whose permutation_info_index is not -1
        /// looks up its language permutation in extra_info[0], so extra_info must hold an entry
        /// whenever such a permutation exists. Its single raw info entry is chunked directly for
        /// xbox adpcm, ima adpcm and little-endian PCM. Opus is first decoded to PCM. Any other
        /// format throws, leaving permutations handled earlier already chunked. Every path that
        /// does not throw returns true.
        /// </summary>
        public bool PostprocessForImport()
        {
            for (int pitchRangeIndex = 0; pitchRangeIndex < pitch_ranges.Count; pitchRangeIndex++)
            {
                for (int permutationIndex = 0; permutationIndex < pitch_ranges[pitchRangeIndex].permutations.Count; permutationIndex++)
                {
                    // -1 marks a permutation with no entry in language_permutation_info; such a
                    // permutation gets no chunks from this method.
                    if (pitch_ranges[pitchRangeIndex].permutations[permutationIndex].permutation_info_index == -1)
                        continue;

                    var permutationInfo = pitch_ranges[pitchRangeIndex].permutations[permutationIndex];
                    // Always reads the first extra_info entry; only the index inside it comes from
                    // the permutation.
                    var languagePermutation = extra_info[0].language_permutation_info[permutationInfo.permutation_info_index];

                    // These checks run only in debug builds; release builds continue with whatever
                    // count and size are present, and the code below always uses entry 0.
                    System.Diagnostics.Debug.Assert(languagePermutation.raw_info_block_v3.Count == 1);
                    System.Diagnostics.Debug.Assert(languagePermutation.raw_info_block_v3[0].sound_data.Size > 0);

                    // The decision uses the permutation's own raw info compression, not the
                    // sound-level compression field.
                    switch (languagePermutation.raw_info_block_v3[0].compression)
                    {
                        case sound_permutation_raw_info_block.e_compression.xbox_adpcm:
                        case sound_permutation_raw_info_block.e_compression.ima_adpcm:
                        case sound_permutation_raw_info_block.e_compression.none__little_endian:
                            ChunkSoundData(permutationInfo, languagePermutation); 
                            break;
                        // Decoding must finish before chunking because ConvertOpusSoundDataToPCM
                        // replaces sound_data, which ChunkSoundData then splits. The sound-level
                        // compression is rewritten on each Opus permutation, so a single Opus
                        // permutation is enough to change it.
                        case sound_permutation_raw_info_block.e_compression.opus: 
                            ConvertOpusSoundDataToPCM(languagePermutation);
                            ChunkSoundData(permutationInfo, languagePermutation);
                            compression = e_compression.ima_adpcm;
                            break;
                        default:
                            throw new NotSupportedException($"Audio compression format '{languagePermutation.raw_info_block_v3[0].compression}' not supported");
                    }

                    // clear the extra data we don't need
                    languagePermutation.raw_info_block_v3[0].mouth_data.Clear();
                    languagePermutation.raw_info_block_v3[0].lipsync_data.Clear();
                }
            }

            // Cleared only after every permutation is processed, since the loop reads
            // extra_info[0] on each pass; the sound bytes remain in the chunk blocks added to each
            // permutation.
            extra_info.Clear();

            return true;
        }

        /// <summary>
        /// Splits the raw info's sound_data into chunk blocks appended to the permutation's chunks
        /// list, keeping any chunks already there, and sets sample_size to the total byte count.
        /// The count is size / 32760 rounded down but at least one, and the last chunk takes
        /// everything left, so it can reach just under twice chunkSize. Example: 70000 bytes gives
        /// two chunks of 32760 and 37240; 65520 gives two of 32760; 10000 gives one of 10000.
        /// </summary>
        private void ChunkSoundData(sound_permutations_block permutationInfo, sound_definition_language_permutation_info_block languagePermutation)
        {
            const int chunkSize = 32760;

            int readOffset = 0;
            // Input shorter than chunkSize, including empty data, still yields one chunk holding
            // all of it.
            int chunkCount = (languagePermutation.raw_info_block_v3[0].sound_data.Size / chunkSize) == 0 ? 1 : (languagePermutation.raw_info_block_v3[0].sound_data.Size / chunkSize);
            for (int chunkIndex = 0; chunkIndex < chunkCount; chunkIndex++)
            {
                int size = (chunkIndex == chunkCount - 1) ? (languagePermutation.raw_info_block_v3[0].sound_data.Size - readOffset) : chunkSize;
                var chunk = new byte[size];
                Array.Copy(languagePermutation.raw_info_block_v3[0].sound_data.Data, readOffset, chunk, 0, size);

                var chunkBlock = permutationInfo.chunks.AddNewBlock();
                chunkBlock.file_size = size;
                // Set to all ones here; PostProcessForCompilation writes the same value again when
                // it copies chunks into the gestalt.
                chunkBlock.runtime_cache_datum = (datum_index)uint.MaxValue;
                chunkBlock.raw_data.Data = chunk;

                readOffset += size;
            }

            // readOffset ends equal to sound_data.Size, since the chunk sizes add up to it.
            permutationInfo.sample_size = readOffset;
        }

        /// <summary>
        /// Decodes sound_data as a run of Opus packets, each preceded by a signed 16-bit length. A
        /// negative length marks the last packet, and its absolute value is that packet's length: a
        /// prefix of -120 reads 120 bytes, decodes them, then stops. The decoder uses this sound's
        /// sample rate and channel count and is destroyed on each exit path written here. The PCM
        /// bytes replace sound_data.
        /// </summary>
        private unsafe void ConvertOpusSoundDataToPCM(sound_definition_language_permutation_info_block languagePermutation)
        {
            using (var inputStream = new MemoryStream(languagePermutation.raw_info_block_v3[0].sound_data.Data))
            using (var input = new BinaryReader(inputStream))
            {
                // Evaluated before the decoder exists, so a NotSupportedException for codec or
                // quad encoding leaves nothing to free. GetSampleRate is likewise evaluated before
                // opus_decoder_create runs.
                var channelCount = GetChannelCount();
                IntPtr decoder = opus_decoder_create(GetSampleRate(), channelCount, out IntPtr opusError);
                // A zero handle means the decoder could not be created, and nothing needs
                // destroying.
                if (decoder == IntPtr.Zero)
                {
                    throw new Exception("Failed to create opus decoder");
                }

                using (var pcmOutputStream = new MemoryStream())
                {
                    // Output buffer reused for every packet; only the bytes of the frame just
                    // decoded are copied out of it.
                    var pcmOutputSamples = new byte[3828];

                    bool endOfFile = false;
                    while (!endOfFile)
                    {
                        int length;
                        try
                        {
                            // Running out of data before a negative length is seen is an error:
                            // the decoder is freed and the EndOfStreamException is rethrown.
                            length = input.ReadInt16();
                        }
                        catch (EndOfStreamException)
                        {
                            opus_decoder_destroy(decoder);
                            throw;
                        }
                        if (length < 0)
                        {
                            endOfFile = true;
                            // Negation turns the final-packet marker back into a byte count; the
                            // loop ends after this packet is decoded.
                            length = -length;
                        }

                        var opusSample = input.ReadBytes(length);
                        // BinaryReader.ReadBytes returns fewer bytes instead of throwing when the
                        // stream ends early, so this length check is what detects a truncated
                        // packet.
                        if (opusSample.Length != length)
                        {
                            opus_decoder_destroy(decoder);
                            throw new EndOfStreamException("Opus packet extends past the end of the sound data");
                        }

                        int frameSize = 0;
                        // fixed pins both managed arrays so their addresses stay valid while the
                        // native decoder reads and writes through them.
                        fixed (byte* opusSamplePtr = opusSample, pcmSamplesPtr = pcmOutputSamples)
                        {
                            // 240 is passed as the frame size limit and the final 0 turns off
                            // forward error correction decoding. The result is the number of
                            // samples per channel decoded, or a negative libopus error code.
                            frameSize = opus_decode(decoder, opusSamplePtr, opusSample.Length, pcmSamplesPtr, 240, 0);
                        }

                        if (frameSize < 0)
                        {
                            opus_decoder_destroy(decoder);
                            throw new InvalidDataException($"Failed to decode opus packet ({frameSize})");
                        }

                        // Only the decoded part of the buffer is appended: frameSize samples
                        // scaled by SampleSize(16, channelCount) bytes.
                        pcmOutputStream.Write(pcmOutputSamples, 0, frameSize * SampleSize(16, channelCount));
                    }

                    opus_decoder_destroy(decoder);
                    // Clearing the handle keeps the freed pointer from being used again through
                    // this variable.
                    decoder = IntPtr.Zero;

                    // convert data back to a format we can support and save
                    languagePermutation.raw_info_block_v3[0].sound_data.Data = pcmOutputStream.ToArray();
                    languagePermutation.raw_info_block_v3[0].compression = sound_permutation_raw_info_block.e_compression.ima_adpcm;
                    languagePermutation.raw_info_block_v3[0].uncompressed_sample_size = languagePermutation.raw_info_block_v3[0].sound_data.Size;
                }
            }
        }

        /// <summary>
        /// Maps the sample_rate member to the integer rate passed to opus_decoder_create; a value
        /// outside the four members throws InvalidDataException.
        /// </summary>
        private int GetSampleRate()
        {
            switch (sample_rate)
            {
                case e_sample_rate._22khz: return 22000;
                case e_sample_rate._32khz: return 32000;
                case e_sample_rate._44khz: return 44000;
                case e_sample_rate._48khz: return 48000;
                default: throw new InvalidDataException("Invalid sample rate");
            }
        }

        /// <summary>
        /// Channel count from encoding: 1 for mono, 2 for stereo. Codec, quad and any unnamed value
        /// throw NotSupportedException.
        /// </summary>
        public int GetChannelCount()
        {
            switch (encoding)
            {
                case e_encoding.mono: return 1;
                case e_encoding.stereo: return 2;
                default: throw new NotSupportedException("Unknown channel count for encoding");
            }
        }

        /// <summary>
        /// Rebuilds the tag-side blocks from the gestalt using the indices this sound stored during
        /// compilation. Pitch ranges come from pitch_range_count consecutive gestalt entries
        /// starting at pitch_range_index. Each pitch range's permutations are a run starting at
        /// first_permutation, and each permutation's chunks are a run starting at first_chunk.
        /// Rebuilt pitch ranges, platform parameters and extra info are appended after whatever
        /// those lists already hold.
        /// </summary>
        public void PostProcessForDecompilation(sound_cache_file_gestalt_block soundGestalt)
        {
            // playback_index and scale_index must both be valid table positions; unlike promotion
            // and custom playback, no none value is checked for them.
            playback = soundGestalt.playbacks[playback_index].playback;
            scale = soundGestalt.scales[scale_index].scale;

            // 255 is what PostProcessForCompilation writes when the sound has no promotion rules.
            if (promotion_index != 255)
                promotion = soundGestalt.promotions[promotion_index].promotion;

            for (int i = 0; i < pitch_range_count; i++)
            {
                // Valid because compilation appends all of a sound's pitch ranges as one
                // consecutive run.
                var gestaltPitchRange = soundGestalt.pitch_ranges[pitch_range_index + i];
                // Natural pitch and bounds live in the shared pitch_range_parameters table, so
                // several pitch ranges can point to one entry.
                var gestaltPitchRangeParameters = soundGestalt.pitch_range_parameters[gestaltPitchRange.parameters];

                sound_pitch_range_block pitchRange = new sound_pitch_range_block();
                // Names are stored as indices into import_names, whose entries hold the string id.
                pitchRange.name = soundGestalt.import_names[gestaltPitchRange.name].import_name;
                pitchRange.natural_pitch = gestaltPitchRangeParameters.natural_pitch;
                pitchRange.bend_bounds = gestaltPitchRangeParameters.bend_bounds;
                pitchRange.pitch_bounds = gestaltPitchRangeParameters.max_gain_pitch_bounds;

                for (int j = 0; j < gestaltPitchRange.permutation_count; j++)
                {
                    // Same consecutive-run rule as the pitch ranges, applied to the permutations
                    // table.
                    var gestaltPermutation = soundGestalt.permutations[gestaltPitchRange.first_permutation + j];

                    sound_permutations_block permutation = new sound_permutations_block();
                    permutation.name = soundGestalt.import_names[gestaltPermutation.name].import_name;
                    // Reverses the compile-side encoding: the short is reinterpreted as unsigned
                    // and divided by 65535. So 16383 gives about 0.25, and a stored -1 reads as
                    // 65535, giving 1.0.
                    permutation.skip_fraction = (ushort)gestaltPermutation.encoded_skip_fraction / 65535f;
                    permutation.gain = gestaltPermutation.encoded_gain;
                    permutation.permutation_info_index = gestaltPermutation.permutation_info_index;
                    permutation.language_neutral_time = gestaltPermutation.language_neutral_time;
                    permutation.sample_size = gestaltPermutation.sample_size;

                    for (int k = 0; k < gestaltPermutation.chunk_count; k++)
                        permutation.chunks.Add(soundGestalt.chunks[gestaltPermutation.first_chunk + k]);

                    pitchRange.permutations.Add(permutation);
                }

                pitch_ranges.Add(pitchRange);
            }

            // 255 means no custom playback; otherwise one platform_parameters entry is rebuilt
            // from that gestalt entry.
            if (custom_playback_index != 255)
            {
                sound_platform_sound_playback_block plat = new sound_platform_sound_playback_block();
                plat.playback_definition = soundGestalt.custom_playbacks[custom_playback_index].playback_definition;
                platform_parameters.Add(plat);
            }

            if (extra_info_index != -1)
            {
                sound_extra_info_block extraInfo = new sound_extra_info_block();

                // Only the first encoded permutation section, if any, is carried over.
                if (soundGestalt.extra_infos[extra_info_index].encoded_permutation_section.Count > 0)
                    extraInfo.encoded_permutation_section.Add(soundGestalt.extra_infos[extra_info_index].encoded_permutation_section[0]);

                System.Diagnostics.Debug.Assert(extraInfo.encoded_permutation_section.Count == 0);

                extraInfo.geometry_block_info = soundGestalt.extra_infos[extra_info_index].geometry_block_info;
                // owner_tag is set to all ones on the rebuilt geometry info.
                extraInfo.geometry_block_info.owner_tag = (datum_index)uint.MaxValue;

                extra_info.Add(extraInfo);
            }
        }

        public void PostProcessForCompilation(TagFile soundGestaltTag, TagFile soundTag, sound_classes_block soundClassesBlock)
        {
            sound_cache_file_gestalt_block soundGestalt = (sound_cache_file_gestalt_block)soundGestaltTag.TagInstance;

            playback_index = (short)FindOrAddPlaybackBlock(soundGestalt, playback);
            scale_index = (byte)FindOrAddScalesBlock(soundGestalt, scale);

            if (promotion.promotion_rules.Count > 0)
            {
                promotion_index = (byte)soundGestalt.promotions.Count;
                soundGestalt.promotions.Add(new sound_gestalt_promotions_block() { promotion = promotion });
            }
            else
            {
                promotion_index = 255;
            }

            // Read before anything is appended, so it is the index of the first pitch range this
            // call adds.
            pitch_range_index = (short)soundGestalt.pitch_ranges.Count;
            pitch_range_count = (byte)pitch_ranges.Count;

            // Counts this sound's non-deterministic permutation flags. It starts from zero on each
            // call and grows by whole multiples of 8 per pitch range.
            int runtimePermutationFlagIndex = 0;
            for (int i = 0; i < pitch_ranges.Count; i++)
            {
                sound_gestalt_pitch_ranges_block pitchRange = new sound_gestalt_pitch_ranges_block();
                // Pitch range and permutation names go through FindOrAddImportName, so equal names
                // share one import_names entry.
                pitchRange.name = (short)FindOrAddImportName(soundGestaltTag, soundTag, pitch_ranges[i].name);
                pitchRange.parameters = (short)FindOrAddPitchRangeParametersBlock(soundGestalt, pitch_ranges[i]);
                pitchRange.first_permutation = (short)soundGestalt.permutations.Count;
                pitchRange.permutation_count = (short)pitch_ranges[i].permutations.Count;

                // The class value indexes sound_classes directly. In a non-deterministic class, a
                // pitch range with more than one permutation reserves its permutation count
                // rounded up to a multiple of 8 flags: 3 permutations reserve 8 and 9 reserve 16.
                // The next pitch range starts after them.
                if ((soundClassesBlock.sound_classes[(byte)@class].flags & sound_class_block.b_flags.deterministic) != sound_class_block.b_flags.deterministic && pitch_ranges[i].permutations.Count > 1)
                {
                    pitchRange.first_runtime_permutation_flag_index = (short)runtimePermutationFlagIndex;
                    runtimePermutationFlagIndex += (pitchRange.permutation_count + 7) & ~7;
                    pitchRange.encoded_permutation_data = -1;
                }
                else if ((soundClassesBlock.sound_classes[(byte)@class].flags & sound_class_block.b_flags.deterministic) == sound_class_block.b_flags.deterministic && pitch_ranges[i].permutations.Count > 1)
                {
                    // Deterministic classes draw from the gestalt-wide deterministic counter
                    // instead: permutation count, plus the bit count from
                    // CalculatePermutationFlagCountForDeterministicSound, plus 5. For 5
                    // permutations that is 5 + 3 + 5 = 13, and the call throws before reserving if
                    // the counter would pass 50176.
                    int deterministicPermutationBitCount = CalculatePermutationFlagCountForDeterministicSound(pitch_ranges[i].permutations.Count);
                    if (soundGestalt.deterministic_game_sound_globals_count + pitch_ranges[i].permutations.Count + deterministicPermutationBitCount + 5 > 50176)
                    {
                        throw new InvalidOperationException("Too many deterministic game sounds for this map");
                    }

                    // The counter is read before it grows, so this pitch range starts at the old
                    // total.
                    pitchRange.first_runtime_permutation_flag_index = (short)soundGestalt.deterministic_game_sound_globals_count;
                    soundGestalt.deterministic_game_sound_globals_count += pitch_ranges[i].permutations.Count + deterministicPermutationBitCount + 5;
                    pitchRange.encoded_permutation_data = 0;
                }
                else
                {
                    // Pitch ranges with one permutation or none reserve no flags and get -1.
                    pitchRange.first_runtime_permutation_flag_index = -1;
                }

                for (int j = 0; j < pitch_ranges[i].permutations.Count; j++)
                {
                    sound_gestalt_permutations_block permutation = new sound_gestalt_permutations_block();
                    permutation.name = (short)FindOrAddImportName(soundGestaltTag, soundTag, pitch_ranges[i].permutations[j].name);
                    permutation.encoded_skip_fraction = (short)(pitch_ranges[i].permutations[j].skip_fraction * 65535.0);
                    permutation.encoded_gain = (byte)pitch_ranges[i].permutations[j].gain;
                    permutation.permutation_info_index = (byte)pitch_ranges[i].permutations[j].permutation_info_index;
                    permutation.language_neutral_time = pitch_ranges[i].permutations[j].language_neutral_time;
                    permutation.sample_size = pitch_ranges[i].permutations[j].sample_size;
                    // Read before this permutation's chunks are appended, so it points at the
                    // first of them.
                    permutation.first_chunk = (short)soundGestalt.chunks.Count;
                    permutation.chunk_count = (short)pitch_ranges[i].permutations[j].chunks.Count;

                    for (int k = 0; k < pitch_ranges[i].permutations[j].chunks.Count; k++)
                    {
                        soundGestalt.chunks.Add(pitch_ranges[i].permutations[j].chunks[k]);

                        // runtime_cache_datum needs to be reset
                        soundGestalt.chunks[soundGestalt.chunks.Count - 1].runtime_cache_datum = (datum_index)uint.MaxValue;
                    }

                    soundGestalt.permutations.Add(permutation);
                }

                soundGestalt.pitch_ranges.Add(pitchRange);
            }

            if (runtimePermutationFlagIndex > 0)
            {
                // One bit vector block is added per 8 reserved flags, and the per-range round-up
                // to multiples of 8 makes the division exact: 8 + 16 flags add 3 blocks.
                for (int i = 0; i < runtimePermutationFlagIndex / 8; i++) // uint8
                {
                    soundGestalt.runtime_permutation_flags.Add(new sound_gestalt_runtime_permutation_bit_vector_block());
                }
            }

            // Only the first platform_parameters entry is stored, appended without looking for an
            // equal existing entry.
            if (platform_parameters.Count > 0)
            {
                custom_playback_index = (byte)soundGestalt.custom_playbacks.Count;
                soundGestalt.custom_playbacks.Add(new sound_gestalt_custom_playback_block() { playback_definition = platform_parameters[0].playback_definition });
            }
            else
            {
                custom_playback_index = 255;
            }

            if (extra_info.Count > 0)
            {
                // Only extra_info[0] is used: its geometry info and at most its first encoded
                // permutation section go into a new gestalt entry.
                sound_gestalt_extra_info_block extraInfo = new sound_gestalt_extra_info_block();
                extraInfo.geometry_block_info = extra_info[0].geometry_block_info;

                // The geometry info's owner tag reference is assigned through the gestalt tag
                // file, using a fixed gestalt tag name.
                soundGestaltTag.AssignTagReference(extraInfo.geometry_block_info.owner_tag, "i've got a lovely bunch of coconuts.sound_cache_file_gestalt");

                if (extra_info[0].encoded_permutation_section.Count > 0)
                    extraInfo.encoded_permutation_section.Add(extra_info[0].encoded_permutation_section[0]);

                extra_info_index = (short)soundGestalt.extra_infos.Count;
                soundGestalt.extra_infos.Add(extraInfo);
            }
            else
            {
                extra_info_index = -1;
            }
        }

        /// <summary>
        /// Linear search for a gestalt playback entry whose compared fields all equal this sound's
        /// playback. It returns the first match, or appends the struct and returns its new index.
        /// Only the fields named in the condition decide a match. Float fields compare exactly, so
        /// values that differ in the last bit get separate entries.
        /// </summary>
        private int FindOrAddPlaybackBlock(sound_cache_file_gestalt_block soundGestalt, sound_playback_parameters_struct_block playback)
        {
            for (int i = 0; i < soundGestalt.playbacks.Count; i++)
            {
                var other = soundGestalt.playbacks[i].playback;

                if (other.azimuth == playback.azimuth
                 && other.first_person_gain == playback.first_person_gain
                 && other.flags == playback.flags
                 && other.gain_base == playback.gain_base
                 && other.gain_variance == playback.gain_variance
                 && other.inner_cone_angle == playback.inner_cone_angle
                 && other.maximum_bend_per_second == playback.maximum_bend_per_second
                 && other.maximum_distance == playback.maximum_distance
                 && other.minimum_distance == playback.minimum_distance
                 && other.outer_cone_angle == playback.outer_cone_angle
                 && other.outer_cone_gain == playback.outer_cone_gain
                 && other.positional_gain == playback.positional_gain
                 && other.random_pitch_bounds == playback.random_pitch_bounds
                 && other.skip_fraction == playback.skip_fraction)
                {
                    return i;
                }
            }

            soundGestalt.playbacks.Add(new sound_gestalt_playback_block() { playback = playback });
            return soundGestalt.playbacks.Count - 1;
        }

        /// <summary>
        /// Same find-or-append scheme for scale modifiers, matching on gain, pitch and
        /// skip-fraction modifiers.
        /// </summary>
        private int FindOrAddScalesBlock(sound_cache_file_gestalt_block soundGestalt, sound_scale_modifiers_struct_block scale)
        {
            for (int i = 0; i < soundGestalt.scales.Count; i++)
            {
                var other = soundGestalt.scales[i].scale;

                if (other.gain_modifier == scale.gain_modifier
                 && other.pitch_modifier == scale.pitch_modifier
                 && other.skip_fraction_modifier == scale.skip_fraction_modifier)
                {
                    return i;
                }
            }

            soundGestalt.scales.Add(new sound_gestalt_scale_block() { scale = scale });
            return soundGestalt.scales.Count - 1;
        }

        /// <summary>
        /// Find-or-append for pitch range parameters; the tag's pitch_bounds is compared with, and
        /// stored as, the gestalt's max_gain_pitch_bounds.
        /// </summary>
        private int FindOrAddPitchRangeParametersBlock(sound_cache_file_gestalt_block soundGestalt, sound_pitch_range_block pitchRange)
        {
            for (int i = 0; i < soundGestalt.pitch_range_parameters.Count; i++)
            {
                var other = soundGestalt.pitch_range_parameters[i];

                if (other.bend_bounds == pitchRange.bend_bounds
                 && other.max_gain_pitch_bounds == pitchRange.pitch_bounds
                 && other.natural_pitch == pitchRange.natural_pitch)
                {
                    return i;
                }
            }

            soundGestalt.pitch_range_parameters.Add(new sound_gestalt_pitch_range_parameters_block()
            {
                bend_bounds = pitchRange.bend_bounds,
                max_gain_pitch_bounds = pitchRange.pitch_bounds,
                natural_pitch = pitchRange.natural_pitch,
            });
            return soundGestalt.pitch_range_parameters.Count - 1;
        }

        /// <summary>
        /// Import names are compared by resolved string, not by string id. The sound tag's id is
        /// turned into a string through soundTag, and each gestalt entry is looked up through the
        /// gestalt tag's StringIdCache. A miss adds the string to that cache and appends an
        /// import_names entry holding the value Add returns; that entry's index is returned.
        /// </summary>
        private int FindOrAddImportName(TagFile soundGestaltTag, TagFile soundTag, string_id importName)
        {
            sound_cache_file_gestalt_block soundGestalt = (sound_cache_file_gestalt_block)soundGestaltTag.TagInstance;
            var toAdd = soundTag.ResolveStringId(importName);

            for (int i = 0; i < soundGestalt.import_names.Count; i++)
            {
                if (soundGestaltTag.StringIdCache[soundGestalt.import_names[i].import_name] == toAdd)
                    return i;
            }

            // add new string id for the import name
            soundGestalt.import_names.Add(new sound_gestalt_import_names_block() { import_name = soundGestaltTag.StringIdCache.Add(toAdd) });
            return soundGestalt.import_names.Count - 1;
        }

        /// <summary>
        /// Returns false only when natural pitch, both bend bounds and both pitch bounds are all
        /// zero. Any nonzero pitch_bounds.upper makes the right side true, and any other nonzero
        /// value makes the negated left side true.
        /// </summary>
        private bool ArePitchRangeParametersValid(sound_pitch_range_block pitchRange)
        {
            return !(pitchRange.natural_pitch == 0 && pitchRange.bend_bounds.lower == 0 && pitchRange.bend_bounds.upper == 0 && pitchRange.pitch_bounds.lower == 0) || pitchRange.pitch_bounds.upper != 0;
        }

        /// <summary>
        /// Returns the number of bits needed to write permutationCount - 1 in binary, at least 1. 2
        /// permutations give 1; 5 give 3 (4 halves to 2, then to 1: two shifts, plus one); 0 or 1
        /// also give 1.
        /// </summary>
        private int CalculatePermutationFlagCountForDeterministicSound(int permutationCount)
        {
            int flagCount = 0;

            if (permutationCount > 1)
            {
                int remaining = permutationCount - 1;
                // For permutationCount above 1, remaining starts at 1 or more and each shift
                // halves it, so it reaches 1 and the loop ends.
                while (remaining != 1)
                {
                    ++flagCount;
                    remaining >>= 1;
                }
            }

            return flagCount + 1;
        }
    }
}
