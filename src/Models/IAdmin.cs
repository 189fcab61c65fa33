/*
 * Contract for an admin record: an id, a name and a password.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace myZone.Models
{
    public interface IAdmin
    {
        int Id { get; set; }
        string name { get; set; }

        string paswd { get; set; }
    }
}
