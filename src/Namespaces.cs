// Namespaces that scripts name in using lines without holding a type of their own here: each just
// has to exist.
namespace DB
{
    internal static class NamespaceAnchor
    {
    }
}

namespace RewardAd
{
    internal static class NamespaceAnchor
    {
    }
}

namespace mygame
{
    internal static class NamespaceAnchor
    {
    }
}

namespace _network
{
    internal static class NamespaceAnchor
    {
    }
}
