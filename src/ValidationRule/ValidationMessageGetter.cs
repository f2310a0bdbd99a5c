/*
 * Maps message ids to display text held in an embedded XML resource. The text is cached in a
 * static dictionary the first time GetResource is called. An id with no entry is returned
 * unchanged as its own message.
 */
using System.Collections.Generic;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    using System;
    using System.Windows;
    using System.Xml.Linq;

    /// <summary>
    /// Class ValidationMessageGetter.
    /// </summary>
    public static class ValidationMessageGetter
    {
        /// <summary>
        /// The vailidation message dictionary
        /// </summary>
        private static Dictionary<string, string> ValidationMessageDictionary = new Dictionary<string, string>();

        /// <summary>
        /// Gets the resource.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>System.String.</returns>
        public static string GetResource(string id)
        {
            // The dictionary fills on first use. If the XML yields no entries, it stays empty and
            // the load repeats on every call.
            if (ValidationMessageDictionary.Count == 0)
            {
                SetDictionary();
            }

            string value = null;
            try
            {
                // A missing key throws KeyNotFoundException, which is caught so the caller gets
                // the id itself as the message.
                value = ValidationMessageDictionary[id];
            }
            catch
            {
                value = id;
            }

            return value;
        }

        /// <summary>
        /// Sets the dictionary.
        /// </summary>
        private static void SetDictionary()
        {
            ValidationMessageDictionary.Clear();
            // The load is outside the try, so a missing or malformed resource throws out to the
            // caller of GetResource.
            XDocument xdoc = XDocument.Load(Application.GetResourceStream(new Uri("pack://application:,,,/IXVEVO.SCCM.PolicyManagement;component/ValidationRule/PolicyValidationMessage.xml", UriKind.Absolute)).Stream);
            try
            {
                foreach (XElement element in xdoc.Descendants("data"))
                {
                    try
                    {
                        string key = element.Attribute("name").Value;
                        string value = element.Element("value").Value;
                        // An entry without a name attribute or value element throws and is
                        // skipped. So is a duplicate key after trimming, and the first entry is
                        // kept.
                        ValidationMessageDictionary.Add(key.Trim(), value);
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
    }
}
