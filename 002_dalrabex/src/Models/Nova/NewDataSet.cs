/*
 * Uses the same NewDataSet root as Ferias and Picagem, but collects Table elements as Table rows.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace dalrabex.Models.Nova
{
    [XmlRoot(ElementName = "NewDataSet")]
    public class NewDataSet
    {
        [XmlElement(ElementName = "Table")]
        public List<Table> Table { get; set; }
    }

}
