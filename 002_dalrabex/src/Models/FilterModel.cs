/*
 * A named option in a filter list and whether it is selected.
 */
using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class FilterModel
    {
        public string Name { get; set; }
        public bool Selected { get; set; }
    }
}
