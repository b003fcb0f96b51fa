using System;
using System.Globalization;
using System.Runtime.Serialization;
using DORRELOR.BoundaryContracts.GraphicEngines;

namespace DORRELOR.BoundaryContracts.Ipc
{
	/// <summary>
	/// The initialize command.
	/// </summary>
	[DataContract]
	public class InitCommand : IpcCommandBase
	{
		#region Public Properties

		/// <summary>
		/// Gets the id.
		/// </summary>
		[DataMember]
		public int Id { get; private set; }

		/// <summary>
		/// Gets the graphics engine path.
		/// </summary>
		[DataMember]
		public string GraphicsEnginePath { get; private set; }

		/// <summary>
		/// Gets the graphics engine data path.
		/// </summary>
		[DataMember]
		public string GraphicsEngineDataPath { get; private set; }

		/// <summary>
		/// Gets the graphics engine debug path.
		/// </summary>
		[DataMember]
		public string GraphicsEngineDebugPath { get; private set; }

		/// <summary>
		/// Indicator whether the verbose mode is active or not.
		/// </summary>
		[DataMember]
		public bool VerboseMode { get; private set; }

		/// <summary>
		/// Sets the anti-aliasing mode for text.
		/// </summary>
		[DataMember]
		public PostscriptAntialiasingMode TextAlphaBits { get; private set; }

		/// <summary>
		/// Sets the anti-aliasing mode for graphics.
		/// </summary>
		[DataMember]
		public PostscriptAntialiasingMode GraphicsAlphaBits { get; private set; }

		/// <summary>
		/// Sets the align to pixels.
		/// </summary>
		[DataMember]
		public bool AlignToPixels { get; private set; }

		/// <summary>
		/// Returns the maximum text render size.
		/// </summary>
		[DataMember]
		public int MaximumTextRenderSize { get; private set; }

		/// <summary>
		/// Enable using CheckGamut2() during transformation
		/// </summary>
		[DataMember]
		public bool UseCheckGamut2 { get; private set; }

		/// <summary>
		/// Defines value for GFF ciaGraphicsObject::SetMinimumLineWidthMode()
		/// </summary>
		[DataMember]
		public byte MinimumLineWidthMode { get; private set; }


		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of class <see cref="InitCommand"/>.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="path">The graphics engine path.</param>
		/// <param name="dataPath">The graphics engine data path.</param>
		/// <param name="debugPath">The graphics engine debug path.</param>
		/// <param name="verbose">The indicator whether the verbose mode is active or not.</param>
		/// <param name="maximumTextRenderSize">The maximum text render size.</param>
		/// <param name="identifier">An instance to track the command (initiated command/callback).</param>
		/// <param name="textAlphaBits">Force the GFF to render anti-aliased text.</param>
		/// <param name="graphicsAlphaBits">Force the GFF to render anti-aliased graphics.</param>
		/// <param name="alignToPixels">Indicator whether the GFF should align to the pixels displayed in the preview.</param>
		/// <param name="minimumLineWidthMode">Define thresholds for line width.</param>
		/// <param name="useCheckGamutEx">Enable using CheckGamut2() during transformation</param>
		public InitCommand(
			int id, string path, string dataPath, string debugPath, bool verbose, int maximumTextRenderSize, bool useCheckGamutEx, Guid identifier,
			PostscriptAntialiasingMode textAlphaBits, PostscriptAntialiasingMode graphicsAlphaBits, bool alignToPixels, byte minimumLineWidthMode)
			: base(identifier)
		{
			// Every value is copied without validation; paths may be null and
			// MaximumTextRenderSize may be zero or negative.
			Id = id;
			GraphicsEnginePath = path;
			GraphicsEngineDataPath = dataPath;
			GraphicsEngineDebugPath = debugPath;
			// VerboseMode and the other flags are stored as given, with no derived defaults.
			VerboseMode = verbose;
			TextAlphaBits = textAlphaBits;
			GraphicsAlphaBits = graphicsAlphaBits;
			AlignToPixels = alignToPixels;
			// The byte is passed straight to the engine as a line width mode, so this class does
			// not constrain it to known modes.
			MinimumLineWidthMode = minimumLineWidthMode;
			MaximumTextRenderSize = maximumTextRenderSize;
			// The parameter name useCheckGamutEx maps to the UseCheckGamut2 property; keep the two
			// in step when renaming.
			UseCheckGamut2 = useCheckGamutEx;
		}

		#endregion

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Only the identity, paths and verbosity are logged; the rendering options are left
			// out of this text.
			return base.ToString() + string.Format(
				CultureInfo.InvariantCulture,
				", Id={0}, GraphicsEnginePath={1}, GraphicsEngineDataPath={2}, GraphicsEngineDebugPath={3}, VerboseMode={4}",
				Id, GraphicsEnginePath, GraphicsEngineDataPath, GraphicsEngineDebugPath, VerboseMode);
		}

	}
}
