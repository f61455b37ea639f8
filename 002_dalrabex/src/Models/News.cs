namespace dalrabex.Models
{
    // A piece of the school's news.
    public class News
    {
        public int Id { get; set; }
        public string title { get; set; }
        public string text { get; set; }
        public string imageuri { get; set; }
    }
}
