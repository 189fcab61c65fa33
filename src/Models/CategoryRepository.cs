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
            List<category> c = new List<category>();
            c = db.categories.ToList();
            return c;
        }
    }
}
