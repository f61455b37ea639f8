/*
 * NewDataSet root whose repeated Table elements deserialize into DiaPicagem items, one per
 * element.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dalrabex.Models.Nova
{
    [XmlRoot(ElementName = "NewDataSet")]
    public class Picagem
    {
        [XmlElement(ElementName = "Table")]
        public List<DiaPicagem> Dias { get; set; }
    }
}
