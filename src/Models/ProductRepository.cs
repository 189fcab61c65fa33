/*
 * Stores products through one context owned by the repository. It adds, lists, loads, updates and
 * deletes products, and turns category and brand names into their ids. getList filters by price in
 * memory, because prices are stored as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Web.Http;

namespace myZone.Models
{

    public class ProductRepository : IProduct
    {
        Database1Entities8 db = new Database1Entities8();

        #region save prod... in sub category table

        public void save(product p, string b, string c, string file)
        {
            // First throws if no category or brand has the given name, so in that case nothing is
            // saved.
            var category = db.categories.First(x => x.name.Equals(c));
            var br = db.Brands.First(x => x.name == b);
            p.Cid = category.Id;
            p.Bid = br.Id;
            p.image = file;
            db.products.Add(p);
            db.SaveChanges();
        }
        #endregion

        #region delete product
        public void delete(int id)
        {
            var del = db.products.First(x => x.Id == id);
            db.products.Remove(del);
            db.SaveChanges();
        }
        #endregion

        #region show all prods in viewpage
        public List<product> show()
        {
            return db.products.ToList();
        }
        #endregion

        #region update and save updated product

        public product update(int id)
        {
            return db.products.First(x => x.Id == id);
        }

        public void updatecon(product p, string c, string b)
        {
            // Only category, brand, title and price are copied onto the tracked row, so the image
            // and other fields keep their stored values.
            var item = db.products.First(x => x.Id == p.Id);
            var cc = db.categories.First(x => x.name == c);
            var bb = db.Brands.First(x => x.name == b);
            item.Cid = cc.Id;
            item.Bid = bb.Id;
            item.title = p.title;
            item.price = p.price;
            db.SaveChanges();
        }
        #endregion

        #region method for checking product according to range

        public List<product> getList(int range)
        {
            List<product> lis = new List<product>();
            List<product> li = db.products.ToList();
            foreach (var item in li)
            {
                // The price text is normalised before parsing. For example, "1,500/-" loses its
                // comma, then the trailing dash, then the slash, which leaves 1500.
                string p = item.price;
                p = p.Replace(",", "");
                p = p.TrimEnd('-');
                p = p.TrimEnd('/');
                int a = int.Parse(p);
                // Keeps products priced at or below range: with range 2000, a price of 1500 is
                // kept and 2500 is dropped.
                if (a < range || a == range)
                {
                    lis.Add(item);
                }
            }
            return lis;
        }

        #endregion
    }
}
