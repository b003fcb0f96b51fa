using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc command that initializes the graphics engine process after it has connected.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandInit : LantavoIpcCommandBase
    {
        #region Data members

        /// <summary>
        /// Gets the id of the graphics core.
        /// </summary>
        [DataMember]
        public int Id { get; private set; }

        /// <summary>
        /// Gets the folder of the graphics engine client.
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
        /// Gets a value indicating whether the engine traces verbosely.
        /// </summary>
        [DataMember]
        public bool VerboseMode { get; private set; }

        /// <summary>
        /// Gets the maximum text render size.
        /// </summary>
        [DataMember]
        public int MaximumTextRenderSize { get; private set; }

        /// <summary>
        /// Gets a value indicating whether check gamut 2.0 is used.
        /// </summary>
        [DataMember]
        public bool UseCheckGamut2 { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandInit"/> class.
        /// </summary>
        /// <param name="id">The id of the graphics core.</param>
        /// <param name="path">The folder of the graphics engine client.</param>
        /// <param name="dataPath">The graphics engine data path.</param>
        /// <param name="debugPath">The graphics engine debug path.</param>
        /// <param name="verbose">if set to <c>true</c> [verbose].</param>
        /// <param name="maximumTextRenderSize">Maximum text render size.</param>
        /// <param name="useCheckGamutEx">if set to <c>true</c> check gamut 2.0 is used.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandInit(int id, string path, string dataPath, string debugPath, bool verbose, int maximumTextRenderSize, bool useCheckGamutEx, Guid info)
            : this(info)
        {
            Id = id;
            GraphicsEnginePath = path;
            GraphicsEngineDataPath = dataPath;
            GraphicsEngineDebugPath = debugPath;
            VerboseMode = verbose;
            MaximumTextRenderSize = maximumTextRenderSize;
            UseCheckGamut2 = useCheckGamutEx;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandInit"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        [JsonConstructor]
        private LantavoIpcCommandInit(Guid info)
            : base(info)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", Id={0}, GraphicsEnginePath={1}, GraphicsEngineDataPath={2}, GraphicsEngineDebugPath={3}, VerboseMode={4}", Id, GraphicsEnginePath, GraphicsEngineDataPath, GraphicsEngineDebugPath, VerboseMode);
        }

        #endregion
    }
}
