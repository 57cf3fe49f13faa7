/*
 * Declares, inside this assembly, the attribute types that record C# nullable reference
 * annotations. NullableAttribute stores flags for annotated members, parameters and type
 * parameters. NullableContextAttribute stores one default flag for a type or method. Both are
 * internal, single-use and not inherited.
 */
namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
	[global::Microsoft.CodeAnalysis.Embedded]
	internal sealed class NullableAttribute : Attribute
	{
		public readonly byte[] NullableFlags;

		/// <summary>
		/// The single-flag form wraps the byte in a one-element array, so readers always see
		/// NullableFlags as an array.
		/// </summary>
		public NullableAttribute(byte flag)
		{
			NullableFlags = new byte[] { flag };
		}

		public NullableAttribute(byte[] flags)
		{
			NullableFlags = flags;
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate, AllowMultiple = false, Inherited = false)]
	[global::Microsoft.CodeAnalysis.Embedded]
	internal sealed class NullableContextAttribute : Attribute
	{
		public readonly byte Flag;

		public NullableContextAttribute(byte flag)
		{
			Flag = flag;
		}
	}
}
