/*
 * Binds the native Opus codec in opus.dll with cdecl calls. A caller creates an encoder or decoder
 * handle for a sample rate and channel count, configures the encoder through opus_encoder_ctl, and
 * encodes or decodes raw buffers through pointers. Each handle is unmanaged memory, so it must be
 * freed with the matching destroy call.
 */
using System;
using System.Runtime.InteropServices;

namespace Mutation.Halo.Utilities.Native
{
  public static class libopus
  {
    /// <summary>
    /// Create calls report these through their error out parameter, and encode and decode return
    /// them in place of a length.
    /// </summary>
    public enum Errors
    {
      OK = 0,
      BadArg = -1,
      BufferToSmall = -2,
      InternalError = -3,
      InvalidPacket = -4,
      Unimplemented = -5,
      InvalidState = -6,
      AllocFail = -7
    }

    public enum Application
    {
      Voip = 2048, // Gives best quality at a given bitrate for  voice signals. It enhances the input signal by high-pass filtering and emphasizing formants and  harmonics. Optionally  it includes in-band forward error correction to protect against packet  loss. Use this mode for typical VoIP applications. Because  of the enhancement,  even at high bitrates the output may sound different from the input.
      Audio = 2049, // Gives best quality at a given bitrate for most non-voice signals,  like music. Use this mode for music and mixed (music/voice) content,  broadcast, and applications requiring less than 15 ms of coding delay.
      RestrictedLowLatency = 2051 // Configures low-delay mode that disables the speech-optimized  mode in exchange for slightly reduced delay, at the cost of  substantially lower quality. You should only use this mode if  you are in a situation where you need the low coding delay  (has up to 5 ms of coding delay) and are willing to accept  potentially low quality.
    }

    /// <summary>
    /// Set requests use the int overload of opus_encoder_ctl, and Get requests need the out
    /// overload.
    /// </summary>
    public enum Ctl
    {
      SetBitrateRequest = 4002,

      GetBitrateRequest = 4003,

      SetInbandFECRequest = 4012,

      GetInbandFECRequest = 4013
    }

    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr opus_encoder_create(int sampleRate, int channelCount, int application, out IntPtr error);

    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void opus_encoder_destroy(IntPtr encoder);

    /// <summary>
    /// pcm holds interleaved 16-bit samples and frameSize counts samples per channel; the result is
    /// the packet length in bytes.
    /// </summary>
    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern int opus_encode(IntPtr encoder, byte* pcm, int frameSize, byte* data, int maxDataBytes);

    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern IntPtr opus_decoder_create(int sampleRate, int channelCount, out IntPtr error);

    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern void opus_decoder_destroy(IntPtr decoder);

    /// <summary>
    /// The result is the number of samples per channel decoded; a nonzero decodeFec recovers a lost
    /// frame from forward error correction data.
    /// </summary>
    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static unsafe extern int opus_decode(IntPtr decoder, byte* data, int len, byte* pcm, int frameSize, int decodeFec);

    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int opus_encoder_ctl(IntPtr encoder, Ctl request, int value);
    [DllImport("opus.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern int opus_encoder_ctl(IntPtr encoder, Ctl request, out int value);

    /// <summary>
    /// Bytes per interleaved frame: for example, 16-bit stereo gives 16 / 8 * 2 = 4.
    /// </summary>
    public static int SampleSize(int bitDepth, int channelCount) => bitDepth / 8 * channelCount;
  }
}
