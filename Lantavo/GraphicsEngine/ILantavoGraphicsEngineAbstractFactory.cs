using De.Lantavo.Common.Model;


namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Interface for graphics engine abstract factory. For every supported graphics engine a corresponding factory object
    /// has to be created.
    /// </summary>
    public interface ILantavoGraphicsEngineAbstractFactory
    {
        /// <summary>
        /// Creates an instance of the configured graphics engine. 
        /// </summary>
        /// <returns>Instance of the configured graphics engine.</returns>
        ILantavoGraphicsEngineCore CreateGraphicsEngineCoreInstance();
    }
}
