/*
 * Holds the validation and display attributes for admin login fields. The user class points here
 * through MetadataType, so these Required messages and the Username label apply to user's name and
 * paswd.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Web.Mvc;

namespace myZone.Models
{
    public class AdminRepository:IAdmin
    {
        public int Id { get; set; }

        [Required(ErrorMessage = "Enter the Firstname...!!!")]
        [DisplayName("Username")]
        public string name { get; set; }

        [Required(ErrorMessage = "Enter the Password...!!!")]
        public string paswd { get; set; }
        public virtual ICollection<product> products { get; set; }

    }

}
