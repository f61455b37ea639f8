/*
 * Row type for NewDataSet that maps each XML element onto a property by its exact, case-sensitive
 * name. Names such as id_individuo are lower case and must match as written. A missing element
 * leaves the default: null for strings, 0 for ints and false for the bool.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace dalrabex.Models.Nova
{
    [XmlRoot(ElementName = "Table")]
    public class Table
    {
        [XmlElement(ElementName = "USERNAME")]
        public string USERNAME { get; set; }

        [XmlElement(ElementName = "NOMEDOCENTE")]
        public string NOMEDOCENTE { get; set; }

        [XmlElement(ElementName = "EMAIL_INST")]
        public string EMAILINST { get; set; }

        [XmlElement(ElementName = "FOTOGRAFIALINK")]
        public string FOTOGRAFIALINK { get; set; }

        [XmlElement(ElementName = "DESCRICAOPT")]
        public string DESCRICAOPT { get; set; }

        [XmlElement(ElementName = "DESCRICAOEN")]
        public string DESCRICAOEN { get; set; }
        /// <summary>
        /// Int-typed elements must contain integer text; XmlSerializer rejects an empty element
        /// here instead of yielding 0.
        /// </summary>
        [XmlElement(ElementName = "CD_FUNCIONARIO")]
        public int CDFUNCIONARIO { get; set; }

        [XmlElement(ElementName = "id_individuo")]
        public int IdIndividuo { get; set; }

        /// <summary>
        /// XmlSerializer reads this as xs:boolean, so true, false, 1 and 0 are accepted.
        /// </summary>
        [XmlElement(ElementName = "ACTIVOSN")]
        public bool ACTIVOSN { get; set; }

        [XmlElement(ElementName = "NM_COMPLETO")]
        public string NMCOMPLETO { get; set; }

        [XmlElement(ElementName = "docente")]
        public string Docente { get; set; }

        /// <summary>
        /// Stored as int, so a value above Int32.MaxValue, 2147483647, fails to deserialize.
        /// </summary>
        [XmlElement(ElementName = "NR_CONTRIBUINTE")]
        public int NRCONTRIBUINTE { get; set; }

        [XmlElement(ElementName = "ds_morada")]
        public string DsMorada { get; set; }

        /// <summary>
        /// Stored as int, so leading zeros do not survive: the text 0123 becomes 123.
        /// </summary>
        [XmlElement(ElementName = "cd_postal")]
        public int CdPostal { get; set; }

        [XmlElement(ElementName = "cd_subpos")]
        public int CdSubpos { get; set; }

        [XmlElement(ElementName = "cd_pais_morada")]
        public int CdPaisMorada { get; set; }

        [XmlElement(ElementName = "ds_naciona")]
        public string DsNaciona { get; set; }

        [XmlElement(ElementName = "cd_freg_morada")]
        public int CdFregMorada { get; set; }

        [XmlElement(ElementName = "ds_nat_freg")]
        public string DsNatFreg { get; set; }

        [XmlElement(ElementName = "cd_natural")]
        public int CdNatural { get; set; }

        [XmlElement(ElementName = "ds_natural")]
        public string DsNatural { get; set; }
    }
}
