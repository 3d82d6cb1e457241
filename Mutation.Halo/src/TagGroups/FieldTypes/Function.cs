/*
 * A mapping function read from the bytes of a function data block (mapping_function_block).
 * Layout: byte 0 the FunctionType, byte 1 the FunctionFlags, byte 2 the transition exponent or
 * periodic kind, byte 3 unused, bytes 4-19 four 32-bit ARGB colours (for a scalar function the
 * first two hold the lower and upper output as floats), then the float parameters of the type.
 * A short or empty array reads as zeros, so it is the identity function.
 */
using System;

namespace Mutation.Halo.TagGroups.FieldTypes;

public class Function
{
	public FunctionType type;
	public FunctionFlags flags;
	private byte kind;
	private byte[] data;

	public static Function FromByteArray(byte[] bytes)
	{
		byte[] data = new byte[Math.Max(bytes.Length, 20)];
		Array.Copy(bytes, data, bytes.Length);
		return new Function { type = (FunctionType)data[0], flags = (FunctionFlags)data[1], kind = data[2], data = data };
	}

	private uint GetColor(int index) => BitConverter.ToUInt32(data, 4 + index * 4);

	public float GetColorAsFloat(int index) => BitConverter.ToSingle(data, 4 + index * 4);

	private float Parameter(int index) => 20 + index * 4 + 4 <= data.Length ? BitConverter.ToSingle(data, 20 + index * 4) : 0.0f;

	private int ParameterCount => (data.Length - 20) / 4;

	/// <summary>
	/// The colour at x in 0..1, blended between the colours that the colour bits of the flags count (at least one).
	/// </summary>
	public uint EvaluateColor(float x)
	{
		int count = Math.Min(Math.Max(((byte)flags >> 4) & 0xF, 1), 4);
		float position = Math.Min(Math.Max(x, 0.0f), 1.0f) * (count - 1);
		int first = Math.Min((int)position, count - 1);
		int second = Math.Min(first + 1, count - 1);
		float t = position - first;
		uint a = GetColor(first), b = GetColor(second), result = 0;
		for (int shift = 0; shift < 32; shift += 8)
		{
			float channel = ((a >> shift) & 0xFF) * (1.0f - t) + ((b >> shift) & 0xFF) * t;
			result |= (uint)Math.Round(channel) << shift;
		}
		return result;
	}

	/// <summary>
	/// The function's value at x (y is the second input, used by nothing here).
	/// </summary>
	public float Evaluate(float x, float y)
	{
		switch (type)
		{
			case FunctionType.Constant:
				return Parameter(0);
			case FunctionType.Transition:
				return Parameter(0) + (Parameter(1) - Parameter(0)) * Transition((TransitionExponent)kind, x);
			case FunctionType.Periodic:
				return Parameter(2) + (Parameter(3) - Parameter(2)) * Periodic((PeriodicFunction)kind, x * Parameter(0) + Parameter(1));
			case FunctionType.Linear:
				return Parameter(0) + (Parameter(1) - Parameter(0)) * x;
			case FunctionType.LinearKey:
			case FunctionType.MultiLinearKey:
				return LinearKeys(x);
			case FunctionType.Spline:
			case FunctionType.MultiSpline:
			case FunctionType.Spline2:
				float u = 1.0f - x;
				return u * u * u * Parameter(0) + 3 * u * u * x * Parameter(1) + 3 * u * x * x * Parameter(2) + x * x * x * Parameter(3);
			case FunctionType.Exponent:
				return Parameter(0) + (Parameter(1) - Parameter(0)) * (float)Math.Pow(Math.Max(x, 0.0f), Parameter(2));
			default:
				return x;
		}
	}

	/// <summary>
	/// Key points are (x, y) float pairs in rising x; outside them the nearest key holds.
	/// </summary>
	private float LinearKeys(float x)
	{
		int keys = ParameterCount / 2;
		if (keys == 0) return x;
		if (x <= Parameter(0)) return Parameter(1);
		for (int i = 1; i < keys; i++)
		{
			float x0 = Parameter(2 * i - 2), x1 = Parameter(2 * i);
			if (x <= x1)
				return x1 == x0 ? Parameter(2 * i + 1) : Parameter(2 * i - 1) + (Parameter(2 * i + 1) - Parameter(2 * i - 1)) * (x - x0) / (x1 - x0);
		}
		return Parameter(2 * keys - 1);
	}

	private static float Transition(TransitionExponent exponent, float x)
	{
		switch (exponent)
		{
			case TransitionExponent.Early: return (float)Math.Sqrt(x);
			case TransitionExponent.VeryEarly: return (float)Math.Sqrt(Math.Sqrt(x));
			case TransitionExponent.Late: return x * x;
			case TransitionExponent.VeryLate: return x * x * x * x;
			case TransitionExponent.Cosine: return (1.0f - (float)Math.Cos(Math.PI * x)) * 0.5f;
			case TransitionExponent.One: return 1.0f;
			case TransitionExponent.Zero: return 0.0f;
			default: return x;
		}
	}

	private static float Periodic(PeriodicFunction function, float t)
	{
		float phase = t - (float)Math.Floor(t);
		switch (function)
		{
			case PeriodicFunction.One: return 1.0f;
			case PeriodicFunction.Zero: return 0.0f;
			case PeriodicFunction.Cosine:
			case PeriodicFunction.CosineVariablePeriod: return (1.0f + (float)Math.Cos(2.0 * Math.PI * phase)) * 0.5f;
			case PeriodicFunction.DiagonalWave:
			case PeriodicFunction.DiagonalWaveVariablePeriod: return phase < 0.5f ? phase * 2.0f : 2.0f - phase * 2.0f;
			case PeriodicFunction.Slide:
			case PeriodicFunction.SlideVariablePeriod: return phase;
			default: return (float)((Math.Sin(t * 12.9898) * 43758.5453) % 1.0 + 1.0) % 1.0f;
		}
	}
}
