// Stand-in for the Duality engine's Font resource, which no registry here serves: only what
// ClassLibrary1 uses.
namespace Duality.Resources
{
    public class Font
    {
    }
}
