/*
 * Contract for saving one category and listing all categories.
 */
using System.Collections.Generic;
using System.Web;

namespace myZone.Models
{
    public interface ICategory
    {
        //--acc. to category repo...
        void savecategory(category c);
        List<category> show();
    }
}
