using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// Serializable with the protected serialization constructor, so the exception can cross
	/// process or domain boundaries with its message.
	/// </summary>
	[Serializable]
	public class GffCallFailedException : Exception
	{
		/// <summary>
		/// Defines a new instance of class <see cref="GffCallFailedException"/>
		/// </summary>
		public GffCallFailedException()
		{
		}

		/// <summary>
		/// Defines a new instance of class <see cref="GffCallFailedException"/>.
		/// </summary>
		/// <param name="message">The message.</param>
		public GffCallFailedException(string message) : base(message)
		{
		}

		/// <summary>
		/// Defines a new instance of class <see cref="GffCallFailedException"/>.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="inner">The inner exception.</param>
		public GffCallFailedException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// The <see cref="GffCallFailedException"/>.
		/// </summary>
		protected GffCallFailedException(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Create a call failed exception message.
		/// </summary>
		/// <param name="method">Gff method call.</param>
		/// <returns>Exception message string.</returns>
		public static string CallFailedExceptionMessage(System.Reflection.MethodBase method)
		{
			// Builds text such as "Call to Print(String,Int32) failed." from the parameter type
			// names; a null method yields null rather than throwing.
			return method != null
				? string.Format(
					CultureInfo.InvariantCulture,
					"Call to {0}({1}) failed.",
					method.Name,
					string.Join(",", method.GetParameters().Select(p => p.ParameterType.Name)))
				: null;
		}
	}
}
