/*
 * Sumario holds one lesson summary: its discipline, date, time and text, all as strings.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class Sumario
    {
        public string Discipline { get; set; }
        public string Data { get; set; }
        public string Hora { get; set; }
        public string Text { get; set; }
    }
}
