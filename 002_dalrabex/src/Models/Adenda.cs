using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    // An entry of a student's agenda: a test, an event or a task to hand in, with its attachments.
    public class Adenda
    {
        public int Id { get; set; }
        public string Tipo { get; set; }
        public DateTime Dia { get; set; }
        public string Data => Dia.ToString("dd-MM-yyyy");
        public string DataConhecimento { get; set; }
        public string Descricao { get; set; }
        public List<Anexo> Anexos { get; set; } = new List<Anexo>();
        public bool JaTomouConhecimento { get; set; }
        public bool IsTarefa => !string.IsNullOrEmpty(DataConhecimento);
    }
}
