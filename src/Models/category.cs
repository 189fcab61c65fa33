/*
 * Category entity that groups brands and products. The constructor starts both collections empty,
 * so items can be added without a null check.
 */
using System.Collections.Generic;

namespace myZone.Models
{
    public class category
    {
        public category()
        {
            Brands = new HashSet<Brand>();
            products = new HashSet<product>();
        }

        public int Id { get; set; }
        public string name { get; set; }

        public virtual ICollection<Brand> Brands { get; set; }
        public virtual ICollection<product> products { get; set; }
    }
}
