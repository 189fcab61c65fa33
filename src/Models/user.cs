/*
 * Admin login entity. MetadataType makes validation read AdminRepository's attributes, so name and
 * paswd are both required.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace myZone.Models
{
    [MetadataType(typeof(AdminRepository))]
    public class user
    {
        public user()
        {
            products = new HashSet<product>();
        }

        public int Id { get; set; }
        public string name { get; set; }
        public string paswd { get; set; }

        public virtual ICollection<product> products { get; set; }
    }
}
