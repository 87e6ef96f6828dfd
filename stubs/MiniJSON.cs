// Stand-in for MiniJSON: Serialize hands on to System.Text.Json.
using System.Text.Json;

namespace MiniJSON
{
    public class Json
    {
        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj);
        }
    }
}
