using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The histogram reply.
	/// </summary>
	[DataContract]
	public class HistogramFinishedReply : FinishedReply
	{
		/// <summary>
		/// Sets the histogram data one.
		/// </summary>
		[DataMember]
		public Dictionary<byte, int> HistogramDataOne { get; private set; }

		/// <summary>
		/// Sets the histogram data two.
		/// </summary>
		[DataMember]
		public Dictionary<byte, int> HistogramDataTwo { get; private set; }

		/// <summary>
		/// Sets the histogram data three.
		/// </summary>
		[DataMember]
		public Dictionary<byte, int> HistogramDataThree { get; private set; }

		/// <summary>
		/// Gets the color space.
		/// </summary>
		[DataMember]
		public ColorManagementColorSpace ColorSpace { get; private set; }

		/// <summary>
		/// Defines a new instance of class <see cref="HistogramFinishedReply"/>.
		/// </summary>
		/// <param name="colorSpace">Color space of the image.</param>
		/// <param name="dataOne">Histogram data one.</param>
		/// <param name="dataTwo">Histogram data two.</param>
		/// <param name="dataThree">Histogram data three.</param>
		/// <param name="success">Indicator whether the call finished successfully.</param>
		/// <param name="logFile">The log file.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		public HistogramFinishedReply(
			ColorManagementColorSpace colorSpace,
			IDictionary<byte, int> dataOne, IDictionary<byte, int> dataTwo, IDictionary<byte, int> dataThree,
			bool success, string logFile, Guid identifier)
			: base(success, logFile, identifier)
		{
			// All three histograms are required; a missing one throws before any field is
			// assigned.
			if (dataOne == null)
			{
				// The parameter name is given as a literal string, so renaming the parameter will
				// not update this message.
				throw new ArgumentNullException("dataOne");
			}

			if (dataTwo == null)
			{
				throw new ArgumentNullException("dataTwo");
			}

			if (dataThree == null)
			{
				throw new ArgumentNullException("dataThree");
			}

			ColorSpace = colorSpace;
			// Copies the dictionaries so later changes to the caller's collections do not alter
			// the reply.
			HistogramDataOne = new Dictionary<byte, int>(dataOne);
			HistogramDataTwo = new Dictionary<byte, int>(dataTwo);
			HistogramDataThree = new Dictionary<byte, int>(dataThree);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// The format indices are reordered to match the argument order, so each label prints
			// its own value; the dictionaries print only their type name.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture,
				", ColorSpace={3}, HistogramDataOne={0}, HistogramDataTwo={1}, HistogramDataThree={2}",
				HistogramDataThree, HistogramDataOne, HistogramDataTwo, ColorSpace);
		}
	}
}
