/*
 * A collectible load context that resolves no dependencies on its own.
 */
using System.Reflection;
using System.Runtime.Loader;

namespace AssemblyLoader
{
    internal class SimpleUnloadableAssemblyLoadContext : System.Runtime.Loader.AssemblyLoadContext
    {
        public SimpleUnloadableAssemblyLoadContext() : base(isCollectible: true)
        {
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            // Returning null lets the default context resolve dependencies.
            return null;
        }
    }
}
