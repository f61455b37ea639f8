/*
 * XML row mapped by XmlSerializer and read as the list items of Ferias; its date travels through a
 * string proxy.
 */
using Newtonsoft.Json;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace dalrabex.Models.Nova
{
    [XmlRoot(ElementName = "Table")]
    public class DiaFerias
    {
        [XmlElement(ElementName = "IDFERIASPERIODO")]
        public int IDFERIASPERIODO { get; set; }

        [XmlElement(ElementName = "USERNAME")]
        public string USERNAME { get; set; }

        [XmlElement(ElementName = "TIPOFERIAS")]
        public string TIPOFERIAS { get; set; }

        [XmlElement(ElementName = "APROVADOSN")]
        public bool APROVADOSN { get; set; }

        [XmlIgnore]
        public DateTime DATAFERIAS { get; set; }

        /// <summary>
        /// The serializer reads and writes DATAFERIAS only through this string. The setter keeps
        /// the clock time but drops any offset such as +01:00, and the result has Kind Unspecified.
        /// </summary>
        [XmlElement(ElementName = "DATAFERIAS")]
        public string XmlDate
        {
            get { return XmlConvert.ToString(DATAFERIAS, XmlDateTimeSerializationMode.RoundtripKind); }
            set { DATAFERIAS = DateTimeOffset.Parse(value).DateTime; }
        }
    }
}
