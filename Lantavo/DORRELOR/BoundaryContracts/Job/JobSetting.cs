using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DORRELOR.BoundaryContracts.Accounting;

namespace DORRELOR.BoundaryContracts.Job
{
	/// <summary>
	/// This class holds all the properties of a job like ticket permanently.
	/// </summary>
	public class JobSetting
	{
		#region Public properties

		/// <summary>
		/// Number of copies to print.
		/// </summary>
		public ushort SetCount { get; set; }

		/// <summary>
		/// Setting for a collated print.
		/// </summary>
		public bool SetCollate { get; set; }

		/// <summary>
		/// With this true, it permits the dorrelor to abstract multiple job item of the same job.
		/// </summary>
		public bool ConcurrentPrint { get; set; }

		/// <summary>
		/// How print files will be sorted.
		/// </summary>
		public PrintOrder PrintOrder { get; set; }

		/// <summary>
		/// Identifier
		/// </summary>
		public string Identifier { get; set; } = string.Empty;

		/// <summary>
		/// The list of <see cref="AccountingValue"/> (which are customer Fields of different types, TextField or ValueList.
		/// </summary>
		public IList<AccountingValue> AccountingValues { get; } = new List<AccountingValue>();

		/// <summary>
		/// Enumeration of all the Identifiers of the pages of the PDF data. Used for CustomSelection Print.
		/// </summary>
		public IList<string> PageIdentifiers { get; } = new List<string>();

		/// <summary>
		/// Title
		/// </summary>
		public string JobTitle { get; set; } = string.Empty;

		/// <summary>
		/// JobSheet comment
		/// </summary>
		public string JobSheetComment { get; set; } = string.Empty;

		/// <summary>
		/// JobSheet customer
		/// </summary>
		public Customer JobSheetCustomer { get; set; } = new Customer();

		/// <summary>
		/// Id of the current JobSheetPreset
		/// </summary>
		public int JobSheetPresetId { get; set; }

		/// <summary>
		/// SecurePrinting code.
		/// </summary>
		public string SecurePrintingToken { get; set; }

		/// <summary>
		/// Gets or sets the secure printing mode.
		/// </summary>
		public SecurePrintingMode SecurePrintingMode { get; set; }

		/// <summary>
		/// Gets or sets the job preset id.
		/// </summary>
		public int JobPresetId { get; set; }

		#endregion
	}
}
