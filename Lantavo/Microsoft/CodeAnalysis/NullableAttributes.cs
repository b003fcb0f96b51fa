/*
 * Defines NullableContextAttribute and NullableAttribute in the well-known namespace where C#
 * looks for them to record nullable reference annotations as bytes; both only keep the bytes
 * passed to their constructors.
 */
using System;

namespace Microsoft.CodeAnalysis
{
    sealed class EmbeddedAttribute : Attribute
    {
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte p)
        {
            Flag = p;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter, AllowMultiple = false, Inherited = false)]
    sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Holds one byte per type position; the single-byte constructor wraps its byte in a
        /// one-element array, so readers always get an array.
        /// </summary>
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte p)
        {
            NullableFlags = new byte[] { p };
        }

        public NullableAttribute(byte[] p)
        {
            NullableFlags = p;
        }
    }
}
