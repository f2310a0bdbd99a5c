using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;


namespace IXVEVO.SCCM.PolicyManagement.Model
{
    /// <summary>
    ///  Load the default value from local configruation file.
    /// </summary>
    public class DefaultValueLoader : Singleton<DefaultValueLoader>
    {

        // private fields
        #region Private Fields
        private readonly PolicyDefaultValue DefaultValues;
        #endregion

        // public fields
        #region public Field
        /// <summary>
        /// all value objects
        /// </summary>
        public readonly Dictionary<string, PolicyDefaultValueItem> Values
            = new Dictionary<string, PolicyDefaultValueItem>();
        #endregion

        // Constructor region
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultValueLoader()
        {

            // The defaults XML must be compiled into this assembly as a Resource under Model.
            // Otherwise GetResourceStream returns null and the next line throws.
            Uri uri = new Uri("pack://application:,,,/IXVEVO.SCCM.PolicyManagement;component/Model/PolicyDefaultValue.xml", UriKind.Absolute);
            System.Windows.Resources.StreamResourceInfo streamInfo = Application.GetResourceStream(uri);
            System.IO.Stream stream = streamInfo.Stream;
            // Constructing an XmlSerializer for a type generates serialization code, which costs
            // noticeable time. The singleton makes sure this happens only once.
            XmlSerializer serializer = new XmlSerializer(typeof(PolicyDefaultValue));
            using (XmlReader reader = XmlReader.Create(stream))
            {
                DefaultValues = serializer.Deserialize(reader) as PolicyDefaultValue;
            }


            // If the XML has no Item elements, Items may be null and this loop throws.
            foreach (var option in DefaultValues.Items)
            {
                // ObjectName must be unique across the XML. A duplicate makes Dictionary.Add
                // throw, and because this runs inside the singleton's static initializer the
                // loader becomes unusable for the rest of the process.
                Values.Add(option.ObjectName, option);
            }
        }

        #endregion
        /// <summary>
        /// Policy part
        /// </summary>
        [XmlRoot("DefaultValue")]
        public class PolicyDefaultValue
        {
            /// <summary>
            /// Repeated Item elements map directly under the DefaultValue root, with no wrapping
            /// list element.
            /// </summary>
            [XmlElement("Item")]
            public List<PolicyDefaultValueItem> Items { get; set; }
        }
        /// <summary>
        /// Policy Item part
        /// </summary>
        public class PolicyDefaultValueItem
        {
            /// <summary>
            /// The key in UI
            /// </summary>
            [XmlAttribute("ObjectName")]
            public string ObjectName;
            /// <summary>
            /// The key saved in database
            /// </summary>
            [XmlAttribute("PolicyItemName")]
            public string PolicyItemName;
            /// <summary>
            /// the value type
            /// </summary>
            [XmlAttribute("ValueType")]
            public string ValueType;
            /// <summary>
            /// the defalut value
            /// </summary>
            [XmlAttribute("DefaultValue")]
            public string DefaultValue;
            /// <summary>
            /// min value
            /// </summary>
            [XmlAttribute("Min")]
            public string MinValue;
            /// <summary>
            /// max value
            /// </summary>
            [XmlAttribute("Max")]
            public string MaxValue;

        }

    }
}
