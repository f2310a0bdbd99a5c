using System.Collections.Generic;
using System.Xml.Linq;

namespace IXVEVO.SCCM.HPSMInterface.Resources
{
    /// <summary>
    /// Gives the display text for a string id from the string table shipped in this assembly.
    /// Ids are matched without regard to case; an unknown id is given back as it is.
    /// </summary>
    public class MUIManager
    {
        private static readonly MUIManager _Instance = new MUIManager();

        private readonly Dictionary<string, string> _Strings = new Dictionary<string, string>();

        public static MUIManager Instance
        {
            get { return _Instance; }
        }

        private MUIManager()
        {
            using (var stream = typeof(MUIManager).Assembly.GetManifestResourceStream("IXVEVO.SCCM.HPSMInterface.Resources.Strings.xml"))
            {
                foreach (XElement element in XDocument.Load(stream).Root.Elements("String"))
                {
                    _Strings[element.Attribute("Id").Value.ToLowerInvariant()] = element.Value;
                }
            }
        }

        public string GetString(string id)
        {
            string text;
            if (id != null && _Strings.TryGetValue(id.ToLowerInvariant(), out text))
            {
                return text;
            }
            return id;
        }

        /// <summary>
        /// The id is put into the template first, e.g. "{0}helptext" gives the id's help text.
        /// </summary>
        public string GetString(string id, string format)
        {
            return GetString(string.Format(format, id));
        }
    }
}
