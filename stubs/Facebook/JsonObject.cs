// Stand-in for Facebook.JsonObject of the Facebook C# SDK: a Graph API answer, read by key.
using System.Collections.Generic;

namespace Facebook
{
    public class JsonObject : Dictionary<string, object>
    {
    }
}
