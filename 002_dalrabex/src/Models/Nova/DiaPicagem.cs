/*
 * XML row for XmlSerializer, listed by Picagem. It has one required date and four optional times,
 * E1, S1, E2 and S2. Each is exposed to the serializer through a string proxy that converts to and
 * from DateTime.
 */
using Newtonsoft.Json;
using System;
using System.Xml;
using System.Xml.Serialization;

namespace dalrabex.Models.Nova
{
    [XmlRoot(ElementName = "Table")]
    public class DiaPicagem
    {
        [XmlElement(ElementName = "id")]
        public int Id { get; set; }

        [XmlElement(ElementName = "NOME")]
        public string NOME { get; set; }

        [XmlElement(ElementName = "UTILIZADOR")]
        public string UTILIZADOR { get; set; }

        [XmlElement(ElementName = "ACTIVO")]
        public bool ACTIVO { get; set; }

        [XmlIgnore]
        public DateTime DATA { get; set; }

        [XmlElement(ElementName = "DATA")]
        public string XmlDate
        {
            get { return XmlConvert.ToString(DATA, XmlDateTimeSerializationMode.RoundtripKind); }
            // Parsing goes through DateTimeOffset and keeps only its DateTime, so any offset in
            // the text is dropped and Kind becomes Unspecified.
            set { DATA = DateTimeOffset.Parse(value).DateTime; }
        }

        /// <summary>
        /// When the E1 element is absent, the setter never runs and E1 stays null.
        /// </summary>
        [XmlIgnore]
        public DateTime? E1 { get; set; }

        [XmlElement(ElementName = "E1")]
        public string XmlE1
        {
            // This reads E1.Value, so E1 must hold a value before the object is serialized; the
            // same rule applies to S1, E2 and S2.
            get { return XmlConvert.ToString(E1.Value, XmlDateTimeSerializationMode.RoundtripKind); }
            set { E1 = DateTimeOffset.Parse(value).DateTime; }
        }

        [XmlIgnore]
        public DateTime? S1 { get; set; }

        [XmlElement(ElementName = "S1")]
        public string XmlS1
        {
            get { return XmlConvert.ToString(S1.Value, XmlDateTimeSerializationMode.RoundtripKind); }
            set { S1 = DateTimeOffset.Parse(value).DateTime; }
        }

        [XmlIgnore]
        public DateTime? E2 { get; set; }

        [XmlElement(ElementName = "E2")]
        public string XmlE2
        {
            get { return XmlConvert.ToString(E2.Value, XmlDateTimeSerializationMode.RoundtripKind); }
            set { E2 = DateTimeOffset.Parse(value).DateTime; }
        }

        [XmlIgnore]
        public DateTime? S2 { get; set; }

        [XmlElement(ElementName = "S2")]
        public string XmlS2
        {
            get { return XmlConvert.ToString(S2.Value, XmlDateTimeSerializationMode.RoundtripKind); }
            set { S2 = DateTimeOffset.Parse(value).DateTime; }
        }


    }
}
