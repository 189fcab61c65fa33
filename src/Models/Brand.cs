/*
 * Brand entity, optionally linked to a category by Cid. The constructor gives a new brand an empty
 * product set rather than null.
 */
using System;
using System.Collections.Generic;

namespace myZone.Models
{
    public class Brand
    {
        public Brand()
        {
            products = new HashSet<product>();
        }

        public int Id { get; set; }
        public string name { get; set; }
        public Nullable<int> Cid { get; set; }

        public virtual category category { get; set; }
        public virtual ICollection<product> products { get; set; }
    }
}
