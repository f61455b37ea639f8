/*
 * Six integer totals for one subject, one for each absence type, each zero until set.
 */
namespace dalrabex.Models
{
    // A subject's absences by type.
    public class FaltasCount
    {
        public string NomeDisciplina { get; set; }
        public int TotalFI { get; set; }
        public int TotalFJ { get; set; }
        public int TotalFD { get; set; }
        public int TotalFP { get; set; }
        public int TotalFM { get; set; }
        public int TotalFTPC { get; set; }
    }
}
