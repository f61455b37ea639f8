/*
 * A model holding a single Emoji string.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class RegistoDiarioEmojis
    {
        public string Emoji { get; set; }
    }
}
