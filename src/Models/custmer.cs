/*
 * Holds one customer record with name, contact, location and password fields, plus the set of
 * products linked to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace myZone.Models
{
    [MetadataType(typeof(UserRepository))]
    public class custmer
    {
        public custmer()
        {
            // Starts with an empty set so that adding a product never meets a null collection.
            products = new HashSet<product>();
        }

        public int Id { get; set; }
        public string fname { get; set; }
        public string lastname { get; set; }
        public string username { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string pswd { get; set; }

        public virtual ICollection<product> products { get; set; }
    }
}
