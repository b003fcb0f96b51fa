using System;
using System.Globalization;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// contains a job command with its parameter for job execution.
	/// </summary>
	public class LantavoGffCommand
	{
		/// <summary>
		/// The type of the command, like histogram or preview generation.
		/// </summary>
		public LantavoGffCommandType CommandType
		{
			// Reads through CommandParameter, which the constructor guarantees is never null, so
			// this getter cannot throw.
			get { return CommandParameter.CommandType; }
		}

		/// <summary>
		/// The parameters of the command.
		/// </summary>
		public LantavoGffCommandParameter CommandParameter { get; private set; }

		/// <summary>
		/// Gets or sets the execution time of the command.
		/// </summary>
		/// <value>
		/// The execution time.
		/// </value>
		public TimeSpan ExecutionTime { get; set; }

		/// <summary>
		/// Identification of the reference like jobId.
		/// </summary>
		public long ReferenceId { get; private set; }

		/// <summary>
		/// Gets the log file of the command parameter.
		/// </summary>
		/// <value>
		/// The log file, or an empty string if none is set.
		/// </value>
		public string LogFile
		{
			// LogFile on the parameter is a settable property that may be null; callers here
			// always get a non-null string.
			get { return CommandParameter.LogFile ?? string.Empty; }
		}

		/// <summary>
		/// Creates a new instance of LantavoGffCommand.
		/// </summary>
		/// <param name="commandParameter">Parameters of the job.</param>
		/// <param name="referenceId">The reference id, in ImageProcessing this is a printObjectId.</param>
		public LantavoGffCommand(LantavoGffCommandParameter commandParameter, long referenceId)
		{
			// Every other member dereferences CommandParameter, so a null parameter is rejected up
			// front instead of failing later in CommandType or LogFile.
			if (commandParameter == null)
			{
				throw new ArgumentNullException("commandParameter");
			}
			CommandParameter = commandParameter;
			ReferenceId = referenceId;
		}

		/// <summary>
		/// Compares the priority of the current command with another command.
		/// </summary>
		/// <param name="other">LantavoGffCommand to compare.</param>
		/// <returns>
		/// A value that indicates the relative order of the objects being compared. The return value has the following meanings:
		/// Value Meaning Less than zero This instance precedes <paramref name="other" /> in the sort order. Zero This instance occurs in the same position in the sort order as
		/// <paramref name="other" />. Greater than zero This instance follows <paramref name="other" /> in the sort order.
		/// </returns>
		public int ComparePriority(LantavoGffCommand other)
		{
			// A null other sorts before this command, so this command follows it; result stays 1
			// when other is null.
			int result = 1;
			if (other != null)
			{
				// Priority is compared first by the enum's underlying value; a higher value (High)
				// sorts earlier.
				result = other.CommandParameter.CommandPriority.CompareTo(CommandParameter.CommandPriority);
				// Rank is consulted only when priorities tie. Negating the comparison puts the
				// higher JobRank first, e.g. ranks 3.0 and 1.0 give -1, so the 3.0 command
				// precedes.
				if (result == 0)
				{
					//higher rank is more prior
					result = -CommandParameter.JobRank.CompareTo(other.CommandParameter.JobRank);
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Invariant culture keeps the text the same on every machine locale; the nested
			// parameter is formatted through its own ToString.
			return String.Format(CultureInfo.InvariantCulture, "(CommandType={0}, ReferenceId={1}, CommandParameter={2})", CommandType, ReferenceId, CommandParameter);
		}
	}
}
