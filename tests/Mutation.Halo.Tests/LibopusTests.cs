/*
 * Round-trips a 440 Hz sine through an Opus encoder and decoder over ten 20 ms mono frames at 48
 * kHz, and checks that the decoded signal keeps about the same energy. The native handles are
 * created first and used frame by frame. The finally block destroys them even when an assertion
 * fails.
 */
using System;
using Mutation.Halo.Utilities.Native;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class LibopusTests
  {
    [Fact]
    public unsafe void DecodesWhatTheEncoderMade()
    {
      const int sampleRate = 48000, frameSize = 960, frames = 10;
      IntPtr encoder = libopus.opus_encoder_create(sampleRate, 1, (int)libopus.Application.Audio, out IntPtr error);
      Assert.Equal(libopus.Errors.OK, (libopus.Errors)(int)error);
      IntPtr decoder = libopus.opus_decoder_create(sampleRate, 1, out error);
      Assert.Equal(libopus.Errors.OK, (libopus.Errors)(int)error);

      var input = new short[frameSize];
      var output = new short[frameSize];
      var packet = new byte[4000];
      double inputEnergy = 0, outputEnergy = 0;
      try
      {
        for (int frame = 0; frame < frames; frame++)
        {
          for (int i = 0; i < frameSize; i++)
            input[i] = (short)(10000 * Math.Sin(2 * Math.PI * 440 * (frame * frameSize + i) / sampleRate));
          fixed (short* pcm = input)
          fixed (short* decoded = output)
          fixed (byte* data = packet)
          {
            int length = libopus.opus_encode(encoder, (byte*)pcm, frameSize, data, packet.Length);
            Assert.True(length > 0, "encode error " + length);
            // Each decode must return exactly one frame of 960 samples.
            Assert.Equal(frameSize, libopus.opus_decode(decoder, data, length, (byte*)decoded, frameSize, 0));
          }
          // The codec's delay and start-up lie in the first frames.
          for (int i = 0; frame >= frames / 2 && i < frameSize; i++)
          {
            inputEnergy += (double)input[i] * input[i];
            outputEnergy += (double)output[i] * output[i];
          }
        }
      }
      finally
      {
        libopus.opus_encoder_destroy(encoder);
        libopus.opus_decoder_destroy(decoder);
      }
      // The square root of the energy ratio over the last five frames is the RMS gain, and it must
      // lie within 20% of 1.
      Assert.InRange(Math.Sqrt(outputEnergy / inputEnergy), 0.8, 1.2);
    }
  }
}
