/*
 * One lesson: start and end times, subject and room. MagicSchedule groups these by Inicio's day.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class Horario
    {
        public DateTime Inicio { get; set; }
        public DateTime Fim { get; set; }
        public string Disciplina { get; set; }
        public string Sala { get; set; }
    }
}
