/*
 * Checks that FontSummary renders the expected text, and that the loader's private static method,
 * called by reflection with console output captured, prints that text plus the library's identity
 * and returns a weak reference that dies after collection.
 */
using System;
using System.IO;
using System.Reflection;
using ClassLibrary1;
using Xunit;

public class JobTests
{
    const string Text = "System.Xml.XmlDocument123Duality.Resources.Font";

    [Fact]
    public void FontSummaryBuildsItsText()
    {
        Assert.Equal(Text, new FontSummary().ToString());
    }

    [Fact]
    public void LoaderLoadsRunsAndUnloadsTheLibrary()
    {
        MethodInfo load = Type.GetType("AssemblyLoader.Program, AssemblyLoader")
            .GetMethod("LoadInContextAndUnload", BindingFlags.NonPublic | BindingFlags.Static);
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        WeakReference ctx;
        // The finally restores the console even if the invoke throws.
        try { ctx = (WeakReference)load.Invoke(null, null); }
        finally { Console.SetOut(console); }

        Assert.StartsWith(Text, output.ToString());
        Assert.Contains("ClassLibrary1, Version=", output.ToString());
        // Collects at most ten times, stopping early once the reference dies.
        for (int i = 0; ctx.IsAlive && i < 10; i++)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        Assert.False(ctx.IsAlive);
    }
}
