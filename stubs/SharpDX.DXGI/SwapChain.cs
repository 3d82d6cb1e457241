// Stand-in for SharpDX.DXGI's swap chain (no DXGI here): it keeps its description, resizes it, and Present shows nothing.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SharpDX.Direct3D11")]

namespace SharpDX.DXGI
{
  public enum Usage
  {
    ShaderInput = 16,
    RenderTargetOutput = 32
  }

  public enum SwapEffect
  {
    Discard = 0,
    Sequential = 1
  }

  [Flags]
  public enum SwapChainFlags
  {
    None = 0,
    AllowModeSwitch = 2
  }

  [Flags]
  public enum PresentFlags
  {
    None = 0
  }

  public struct Rational
  {
    public int Numerator;
    public int Denominator;

    public Rational(int numerator, int denominator)
    {
      Numerator = numerator;
      Denominator = denominator;
    }
  }

  public struct ModeDescription
  {
    public int Width;
    public int Height;
    public Rational RefreshRate;
    public Format Format;

    public ModeDescription(int width, int height, Rational refreshRate, Format format)
    {
      Width = width;
      Height = height;
      RefreshRate = refreshRate;
      Format = format;
    }
  }

  public struct SwapChainDescription
  {
    public ModeDescription ModeDescription;
    public SampleDescription SampleDescription;
    public Usage Usage;
    public int BufferCount;
    public IntPtr OutputHandle;
    public bool IsWindowed;
    public SwapEffect SwapEffect;
    public SwapChainFlags Flags;
  }

  /// <summary>Made by SharpDX.Direct3D11.Device.CreateWithSwapChain.</summary>
  public class SwapChain : ComObject
  {
    /// <summary>The description it was made with; ResizeBuffers changes its size and format.</summary>
    public SwapChainDescription Description { get; private set; }

    /// <summary>The device it presents for.</summary>
    internal ComObject Device { get; }

    internal SwapChain(ComObject device, SwapChainDescription description)
    {
      Device = device;
      Description = description;
    }

    public Result Present(int syncInterval, PresentFlags flags)
    {
      return Result.Ok;
    }

    /// <summary>A width, height or format of 0/Unknown keeps the current one, as in DXGI.</summary>
    public void ResizeBuffers(int bufferCount, int width, int height, Format newFormat, SwapChainFlags swapChainFlags)
    {
      SwapChainDescription description = Description;
      if (bufferCount != 0)
        description.BufferCount = bufferCount;
      if (width != 0)
        description.ModeDescription.Width = width;
      if (height != 0)
        description.ModeDescription.Height = height;
      if (newFormat != Format.Unknown)
        description.ModeDescription.Format = newFormat;
      description.Flags = swapChainFlags;
      Description = description;
    }

    // Nothing native to release.
    protected override void Dispose(bool disposing)
    {
    }
  }
}
