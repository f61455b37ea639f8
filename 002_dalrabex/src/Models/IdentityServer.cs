/*
 * Entry type for the list that IdentityService.GetEscolasAsync deserializes.
 */
namespace dalrabex.Models
{
    public class IdentityServer
    {
        public string Name { get; set; }        
        public string uID { get; set; }
        public string uriUnicard { get; set; }
    }
}
