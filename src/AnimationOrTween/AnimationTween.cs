/*
 * Declares tween playback direction and enable/disable conditions, plus LitJson's internal
 * parser-context states and reflected member metadata.
 */
using LitJson;
using System;
using System.Reflection;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse 	= -1,
		Toggle 		= 0,
		Forward		= 1,
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	public enum DisableCondition
	{
		/// <summary>
		/// Signed values match Direction, so each disable case pairs with Reverse or Forward.
		/// </summary>
		DisableAfterReverse 	= -1,
		DoNotDisable		 	= 0,
		DisableAfterForward		= 1,
	}
}

namespace LitJson
{
	internal enum Condition
	{
		InArray,
		InObject,
		NotAProperty,
		Property,
		Value
	}

	internal struct PropertyMetadata
	{
		public MemberInfo Info;
		public bool       IsField;
		public Type       Type;
	}
}
