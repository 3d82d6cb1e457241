/*
 * Byte-sized function settings. FunctionType runs from 0 to 10, and the transition and periodic
 * kinds are likewise numbered implicitly from zero.
 */
using System;

namespace Mutation.Halo.TagGroups.FieldTypes;

public enum FunctionType : byte
{
	Identity,
	Constant,
	Transition,
	Periodic,
	Linear,
	LinearKey,
	MultiLinearKey,
	Spline,
	MultiSpline,
	Exponent,
	Spline2
}

[Flags]
public enum FunctionFlags : byte
{
	Range = 1 << 0,
	Unused0 = 1 << 1,
	Unused1 = 1 << 2,
	Unused2 = 1 << 3,
	/// <summary>
	/// ColorBit0 to ColorBit3 occupy bits 4 to 7, so (flags &gt;&gt; 4) &amp; 0xF reads them as one
	/// four-bit number.
	/// </summary>
	ColorBit0 = 1 << 4,
	ColorBit1 = 1 << 5,
	ColorBit2 = 1 << 6,
	ColorBit3 = 1 << 7,
}

public enum TransitionExponent : byte
{
	Linear,
	Early,
	VeryEarly,
	Late,
	VeryLate,
	Cosine,
	One,
	Zero,
}

public enum PeriodicFunction : byte
{
	One,
	Zero,
	Cosine,
	CosineVariablePeriod,
	DiagonalWave,
	DiagonalWaveVariablePeriod,
	Slide,
	SlideVariablePeriod,
	Noise,
	Jitter,
	Wander,
	Spark
}
