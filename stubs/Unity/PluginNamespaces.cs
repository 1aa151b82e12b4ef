// Stands in for the Google2u (spreadsheet import) and Stores plug-ins, which the scripts name only
// in using lines: each namespace just has to exist.
namespace Google2u
{
    public static class NamespaceAnchor
    {
    }
}

namespace Stores
{
    public static class NamespaceAnchor
    {
    }
}
