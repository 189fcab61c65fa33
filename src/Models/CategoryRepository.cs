/*
 * Stores categories in a context owned by each repository instance. savecategory adds and commits
 * in one step, and show loads every category into a list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace myZone.Models
{
    public class CategoryRepository:ICategory
    {
        private Database1Entities8 db = new Database1Entities8();

        public void savecategory(category c)
        {
            db.categories.Add(c);
            db.SaveChanges();
        }

        public List<category> show()
        {
            return db.categories.ToList();
        }
    }
}
