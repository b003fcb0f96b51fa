using System;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
	/// <summary>
	/// Standard class for command arguments.
	/// </summary>
	[Serializable]
	public abstract class LantavoExecutingCommandBaseEventArgs : EventArgs
	{
		/// <summary>
		/// Gets the command parameter.
		/// </summary>
		public LantavoGffCommandParameter CommandParameter { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoExecutingCommandBaseEventArgs"/> class.
		/// </summary>
		/// <param name="commandParameter"></param>
		protected LantavoExecutingCommandBaseEventArgs(LantavoGffCommandParameter commandParameter)
		{
			// May be null; LogFile on the finished-job arguments allows for that.
			CommandParameter = commandParameter;
		}
	}

	/// <summary>
	/// Arguments for progress notifications.
	/// </summary>
	[Serializable]
	public class LantavoExecutingCommandProgressEventArgs : LantavoExecutingCommandBaseEventArgs
	{
		/// <summary>
		/// Gets the progress.
		/// </summary>
		public double Progress { get; }

		/// <summary>
		/// Gets or sets a value indicating whether job should be interrupted immediatly.
		/// (all operations will cancalled. If exceptio occurs then sometimes no output is created)
		/// </summary>
		public bool DoInterrupt { get; set;}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoExecutingCommandProgressEventArgs"/> class.
		/// </summary>
		/// <param name="commandParameter"></param>
		/// <param name="progress">The progress.</param>
		public LantavoExecutingCommandProgressEventArgs(LantavoGffCommandParameter commandParameter, double progress)
			: base(commandParameter)
		{
			Progress = progress;
			// Handlers set DoInterrupt to true to request cancellation; the engine reads it after
			// the event returns.
			DoInterrupt = false; //default: no interruption needed
		}
	}

	/// <summary>
	/// Arguments for separated page notifications.
	/// </summary>
	[Serializable]
	public class LantavoExecutingCommandMultipagePsEventArgs : LantavoExecutingCommandBaseEventArgs
	{
		/// <summary>
		/// The full Filepath of a separated page
		/// </summary>
		public string PageFilePath { get; }

		/// <summary>
		/// The page index
		/// </summary>
		public int PageIndex { get; }

		/// <summary>
		/// Starts false; a handler can set it to ask for the separation to stop.
		/// </summary>
		public bool DoInterrupt { get; set;}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoExecutingCommandMultipagePsEventArgs"/> class.
		/// </summary>
		/// <param name="commandParameter"></param>
		/// <param name="pageFilePath">The page file path.</param>
		/// <param name="pageIndex"></param>
		public LantavoExecutingCommandMultipagePsEventArgs(LantavoGffCommandParameter commandParameter, string pageFilePath, int pageIndex)
			: base(commandParameter)
		{
			PageFilePath = pageFilePath;
			PageIndex = pageIndex;
			DoInterrupt = false;
		}
	}

	/// <summary>
	/// Arguments for cost tracking notifications.
	/// </summary>
	[Serializable]
	public class LantavoExecutingCommandCostTrackingEventArgs : LantavoExecutingCommandBaseEventArgs
	{
		/// <summary>
		/// Gets the cost tracking data.
		/// </summary>
		public LantavoCostTrackingData CostTrackingData { get; }

		/// <summary>
		/// Gets the print object id.
		/// </summary>
		public long PrintObjectId { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoExecutingCommandCostTrackingEventArgs"/> class.
		/// </summary>
		/// <param name="commandParameter"></param>
		/// <param name="costTrackingData">The cost tracking data.</param>
		/// <param name="printObjectId">The print object id.</param>
		public LantavoExecutingCommandCostTrackingEventArgs(LantavoGffCommandParameter commandParameter, LantavoCostTrackingData costTrackingData, long printObjectId)
			: base(commandParameter)
		{
			CostTrackingData = costTrackingData;
			PrintObjectId = printObjectId;
		}
	}

	/// <summary>
	/// Arguments for a finished job.
	/// </summary>
	[Serializable]
	public class LantavoExecutingCommandEventArgs : LantavoExecutingCommandBaseEventArgs
	{
		/// <summary>
		/// Gets the result.
		/// </summary>
		public object Result { get; private set; }

		/// <summary>
		/// Gets the log file.
		/// </summary>
		/// <value>
		/// The log file.
		/// </value>
		public string LogFile
		{
			get
			{
				// Guards a null parameter; a non-null parameter with no log file still yields null
				// here, unlike LantavoGffCommand.LogFile.
				if (CommandParameter == null)
				{
					return string.Empty;
				}

				return CommandParameter.LogFile;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LantavoExecutingCommandEventArgs"/> class.
		/// </summary>
		/// <param name="commandParameter"></param>
		/// <param name="result">The result.</param>
		public LantavoExecutingCommandEventArgs(LantavoGffCommandParameter commandParameter, object result = null) : base(commandParameter)
		{
			Result = result;
		}
	}
}
