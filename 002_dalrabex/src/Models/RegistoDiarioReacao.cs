/*
 * The reaction to a daily record: an emoji and a comment.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class RegistoDiarioReacao
    {
        public string Emoji { get; set; }
        public string Comentario { get; set; }
    }
}
