// Stand-in for the Silverlight runtime: namespaces that the game imports but calls nothing from.
namespace System.Windows.Ink
{
    public class Stroke { }
}

namespace System.Windows.Documents
{
    public class Run { }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo { }
}
