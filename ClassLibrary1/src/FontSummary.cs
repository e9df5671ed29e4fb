/*
 * Holds a Duality font resource and renders a string joining an XmlDocument's text, a value read
 * from inline JSON, and the font's text.
 */
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Duality;
using Duality.Resources;

namespace ClassLibrary1
{
    public class FontSummary
    {
        public Font TextFont { get; set; }
        public FontSummary() { TextFont = new Duality.Resources.Font(); }
        public override string ToString()
        {
            // Newtonsoft reads the unquoted key as a JObject, so the middle part is 123; a missing
            // key would add nothing through the null-conditional.
            return (new XmlDocument()).ToString() + (JsonConvert.DeserializeObject("{ key: 123 }") as JObject)["key"]?.ToString() + TextFont.ToString();
        }
    }
}
