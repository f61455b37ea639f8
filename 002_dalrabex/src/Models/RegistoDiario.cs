/*
 * Nested data for a daily record: descriptors, a reaction and a poster with its images and
 * attachments. Anexo is also what Adenda uses for an agenda entry's attachments.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    // One published day of the daily record: its descriptors, the reaction sent and the poster.
    public class RegistoDiario
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        /// <summary>
        /// The lists here and in Cartaz have no initializer, so they stay null until a deserializer
        /// or caller fills them.
        /// </summary>
        public List<RegistoDiarioDescritor> Descritores { get; set; }
        public RegistoDiarioReacao Reacao { get; set; }
        public Cartaz Cartaz { get; set; }
    }

    public class Cartaz
    {
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string NomeUrl { get; set; }
        public string Url { get; set; }
        public List<ImagemCartaz> Imagens { get; set; }
        public List<Anexo> Anexos { get; set; }
    }

    public class ImagemCartaz
    {
        public string Url { get; set; }
    }

    public class Anexo
    {
        public string Nome { get; set; }
        public string Url { get; set; }
    }
}
