using System;

namespace dalrabex.Models
{
    // A message from the school to the guardian.
    public class MensagemEE
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Titulo { get; set; }
        public string TextoMensagem { get; set; }
        public bool Lida { get; set; }
    }
}
