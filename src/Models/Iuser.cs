/*
 * Contract for storing a newly registered customer.
 */
using System.Web;

namespace myZone.Models
{
    public interface Iuser
    {
        void save(custmer u);
    }
}
