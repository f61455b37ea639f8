/*
 * Pairs a Microcharts chart with a label and a legend text.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class GraficoRegistoDiario
    {
        public string Label { get; set; }
        public Microcharts.Chart Chart { get; set; }
        public string Legenda { get; set; }
    }
}
