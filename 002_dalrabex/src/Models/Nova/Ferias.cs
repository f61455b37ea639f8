/*
 * Root wrapper that collects every Table element into a list of DiaFerias.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dalrabex.Models.Nova
{
    [XmlRoot(ElementName = "NewDataSet")]
    public class Ferias
    {
        [XmlElement(ElementName = "Table")]
        public List<DiaFerias> Dias { get; set; }
    }
}
