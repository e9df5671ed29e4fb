/*
 * Loads ClassLibrary1.dll into a fresh collectible load context on each keypress until Escape is
 * pressed. Each pass prints an object built from that assembly and the loaded-assembly list, then
 * unloads the context and forces a collection.
 */
using System;
using System.Runtime;
using System.Runtime.Loader;
using System.Runtime.CompilerServices;
using System.IO;
using System.Reflection;
using System.Linq;

namespace AssemblyLoader
{
    class Program
    {
        /// <summary>
        /// Keeping this frame separate means the locals holding the context and assembly are gone
        /// once it returns, so Main's GC.Collect can reclaim them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference LoadInContextAndUnload()
        {
            SimpleUnloadableAssemblyLoadContext ctx = new SimpleUnloadableAssemblyLoadContext();
            Assembly a;
            using (FileStream asmStream = File.OpenRead(@"ClassLibrary1.dll"))
            {
                a = ctx.LoadFromStream(asmStream);
            }
            // Calls the first constructor with no arguments; if the type is absent, GetType
            // returns null and this line throws.
            Console.WriteLine(a.GetType("ClassLibrary1.FontSummary").GetConstructors()[0].Invoke(null).ToString());
            Console.WriteLine();
            // The context is still loaded here, so ClassLibrary1 appears in this listing.
            PrintAsm();

            // Unload only begins unloading; the memory is freed after nothing references the
            // assembly and a collection runs.
            ctx.Unload();

            return new WeakReference(ctx);
        }

        static void Main(string[] args)
        {
            PrintAsm();
            while (Console.ReadKey(true).Key != ConsoleKey.Escape)
            {
                Console.Clear();
                LoadInContextAndUnload();
                GC.Collect();
            }
        }

        static private void PrintAsm()
        {
            var domainAssemblies = AppDomain.CurrentDomain.GetAssemblies().OrderBy(asm => asm.FullName).ToArray();
            Console.WriteLine($"----- {domainAssemblies.Length} assemblies loaded -----");
            foreach (var a in domainAssemblies)
                Console.WriteLine(a.FullName);
            Console.WriteLine();
        }
    }
}
