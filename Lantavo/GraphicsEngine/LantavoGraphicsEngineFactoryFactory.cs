namespace De.Lantavo.GraphicsEngine
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using De.Lantavo.Common;
    using De.Lantavo.Common.Model;

#pragma warning disable 1591
    /// <summary>
    /// Establishes a connection to cores either in-process or outside the pipeline.
    /// Should be the only class to be used by external developers.
    /// </summary>
    public static class LantavoGraphicsEngineFactoryFactory
    {
        /// <summary>
        /// OS specific location of bootstrapper folder.
        /// </summary>
        public static string GraphicsEngineFolder { get; set; } = string.Empty;

        /// <summary>
        /// This path is relative and uses a backslash separator. It is always resolved below
        /// GraphicsEngineFolder.
        /// </summary>
        private const string GENGINE_CLIENT_EXE_64 = @"GraphicsEngineClient6\LantavoGraphicsEngineClient6.exe";

        public static string ClientProcessPath()
        {
            // A null folder is treated as empty, which leaves a path relative to the current
            // directory. With the default empty folder, the result is just the relative client
            // path.
            string result = Path.Combine(GraphicsEngineFolder ?? string.Empty, GENGINE_CLIENT_EXE_64);
            LantavoTracer.TraceInfo("Returned the graphics engine path {0}.", result);
            return result;
        }
        
        /// <summary>
        /// Creates a factory using the cores in <paramref name="graphicsEngineName"/>.
        /// </summary>
        /// <param name="graphicsEngineName">a path to a *.dll with cores to use for factory creation wihtout path.</param>
        /// <param name="verbose">Whether tracing should be performed.</param>
        /// <param name="graphicsEngineDataPath">directory where graphics engine data exists (or ProgramData).</param>
        /// <param name="graphicsEngineDebugPath">directory where graphics engine debug information is stored (or null).</param>
        /// <param name="useCheckGamut2">use check gamut 2.0 in the color chain, implies use of color check gamut.</param>
        /// <returns>a factory instance.</returns>
        public static ILantavoGraphicsEngineAbstractFactory
            CreateGraphicsEngineFactory(string graphicsEngineName, bool verbose, string graphicsEngineDataPath, string graphicsEngineDebugPath, bool useCheckGamut2)
        {
            // Whitespace-only names are rejected here. DoCreateGraphicsEngineFactory rejects only
            // null or empty names.
            if (string.IsNullOrWhiteSpace(graphicsEngineName))
            {
                throw new ArgumentException(
                    "Invalid graphics engine path. The parameter must not be null, empty or only consisting of white spaces. It must contain a valid path to a graphics engine.", nameof(graphicsEngineName));
            }

            // Every load failure in DoCreateGraphicsEngineFactory is only traced and yields null.
            // This turns that null into one exception, so callers never receive a null factory.
            ILantavoGraphicsEngineAbstractFactory factory = DoCreateGraphicsEngineFactory(graphicsEngineName, verbose, graphicsEngineDataPath, graphicsEngineDebugPath, useCheckGamut2)
                                                        ?? throw new InvalidOperationException("FATAL: Unable to create Graphics Engine Factory.");
            LantavoTracer.TraceInfo("Engine factory created from {0}.", graphicsEngineName);
            return factory;
        }

        /// <summary>
        /// Creates a factory using the cores in <paramref name="graphicsEngineName"/>.
        /// </summary>
        /// <param name="graphicsEngineName">a path to a *.dll with cores to use for factory creation wihtout path.</param>
        /// <param name="verbose">Whether tracing should be performed.</param>
        /// <param name="graphicsEngineDataPath">directory where graphics engine data exists.</param>
        /// <param name="graphicsEngineDebugPath">directory where graphics engine debug information is stored (or null).</param>
        /// <param name="useCheckGamut2">use check gamut 2.0 in the color chain, implies use of color check gamut.</param>
        /// <returns>a factory instance.</returns>
        private static ILantavoGraphicsEngineAbstractFactory DoCreateGraphicsEngineFactory(string graphicsEngineName, bool verbose, string graphicsEngineDataPath, string graphicsEngineDebugPath, bool useCheckGamut2)
        {
            if (string.IsNullOrEmpty(graphicsEngineName))
            {
                throw new ArgumentException("Invalid graphics engine path.");
            }

            // The name is resolved against the application base directory. If graphicsEngineName
            // is already absolute, Path.Combine returns it unchanged.
            var cores = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, graphicsEngineName);
            ILantavoGraphicsEngineAbstractFactory factory = null;
            if (File.Exists(cores))
            {
                try
                {
                    LantavoTracer.TraceInfo("Trying to load Graphics Engine from {0}.", cores);

                    Assembly coreAssembly = Assembly.LoadFrom(cores);

                    if (coreAssembly != null)
                    {
                        LantavoTracer.TraceInfo("Graphics Engine loaded from {0}.", cores);

                        // This selects every type in the plug-in assembly that can be assigned to
                        // the factory interface. If that includes an abstract type or one without
                        // a matching constructor, CreateInstance throws and the general catch
                        // below logs it.
                        var types = coreAssembly.GetTypes().Where(x => typeof(ILantavoGraphicsEngineAbstractFactory).IsAssignableFrom(x));

                        if (types.Any())
                        {
                            // Only the first match is used, in the order GetTypes returns. The
                            // plug-in type needs a public constructor taking (baseDirectory,
                            // dataPath, debugPath, verbose, useCheckGamut2) in exactly this order.
                            factory = (ILantavoGraphicsEngineAbstractFactory)Activator.CreateInstance(types.First(), AppDomain.CurrentDomain.BaseDirectory, graphicsEngineDataPath, graphicsEngineDebugPath, verbose, useCheckGamut2);
                        }
                        else
                        {
                            LantavoTracer.TraceError("Could not find any types in core loaded from {0}.", cores);
                        }
                    }
                    else
                    {
                        LantavoTracer.TraceError("Could not load Graphics Engine from {0} (although the files exists).", cores);
                    }
                }
                catch (ReflectionTypeLoadException re)
                {
                    // GetTypes fails as a whole if any type cannot be loaded. Each loader error is
                    // traced, and null is returned instead of a factory.
                    foreach (Exception ex in re.LoaderExceptions)
                    {
                        LantavoTracer.TraceError("Type '{0}' could not get loaded due to error: '{1}'.", ex.GetType(), ex.Message);
                    }
                }
                catch (Exception e)
                {
                    // Any other failure, including one from the plug-in constructor, is traced and
                    // also ends with a null result.
                    LantavoTracer.TraceException(e, e.MessageAndType());
                }
            }
            else
            {
                LantavoTracer.TraceError("{0} does not exist.", cores);
            }

            return factory;
        }
    }
#pragma warning restore 1591
}
