/*
 * Declares shared contracts and enums: an interface that reports a registered base-class type, an
 * internal singleton-flag interface, and two audio enums with explicit numeric values.
 */
using AnimationOrTween;
using System;
using UnityEngine;

public interface IRegisteredComponent
{
	Type GetRegisteredComponentBaseClassType();
}

internal interface ISingletonMonoBehaviour
{
	bool isSingletonObject { get; }
}

public enum AudioSubItemType
{
	Clip = 0,
	Item = 1
}


public enum AudioPickSubItemMode
{
	Disabled					= 0,
	Random						= 1,
	RandomNotSameTwice			= 2,
	Sequence					= 3,
	SequenceWithRandomStart		= 4,
	AllSimultaneously			= 5,
	TwoSimultaneously			= 6,
	StartLoopSequenceWithFirst	= 7
}
