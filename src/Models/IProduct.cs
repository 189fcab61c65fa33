/*
 * Product operations used by the admin controller. save and updatecon take category and brand as
 * names, not ids.
 */
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace myZone.Models
{
    public interface IProduct
    {
        void save(product p,string b, string c,string file);
        void delete(int id);
        List<product> show();
        product update(int id);
        void updatecon(product p, string c, string b);
        List<product> getList(int range);
    }

}
