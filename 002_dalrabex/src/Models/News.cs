using System;
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class News
    {
        public string title { get; set; }
        public string text { get; set; }
        public string imageuri { get; set; }
    }
}
